namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// The range a parameter's value must stay in.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    public class Limits<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Limits{T}"/> class.
        /// </summary>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        public Limits(T minimum, T maximum)
        {
            // Both bounds are inclusive where checked. Nothing checks that minimum is at most
            // maximum; if it is not, every value is rejected.
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        public T Minimum { get; private set; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        public T Maximum { get; private set; }
    }
}
