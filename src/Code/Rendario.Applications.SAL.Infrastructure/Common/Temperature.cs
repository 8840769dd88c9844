namespace Rendario.Common.Quantities
{
    /// <summary>
    /// A temperature.
    /// </summary>
    public class Temperature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Temperature"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public Temperature(double value)
        {
            // No unit or range is checked; any double is accepted.
            this.Value = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public double Value { get; private set; }
    }
}
