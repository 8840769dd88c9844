namespace Rendario.Applications.SAL.Infrastructure
{
    using Rendario.Applications.SAL.GasInjection;

    /// <summary>
    /// The microscope: the function groups constructed in this process.
    /// </summary>
    public class Microscope
    {
        /// <summary>
        /// The one microscope.
        /// </summary>
        private static readonly Microscope microscope = new Microscope();

        /// <summary>
        /// The most recently constructed gas injection function group.
        /// </summary>
        private volatile IGasInjection gasInjection;

        /// <summary>
        /// Gets the gas injection function group.
        /// </summary>
        public IGasInjection GasInjection
        {
            get
            {
                // Null until a gas injection function group has been constructed.
                return this.gasInjection;
            }
        }

        /// <summary>
        /// Gets the microscope.
        /// </summary>
        /// <returns>The one microscope.</returns>
        public static Microscope GetMicroscopeInterface()
        {
            // The static field is created once per process, so every caller gets the same
            // instance.
            return microscope;
        }

        /// <summary>
        /// Adds a function group to the microscope.
        /// </summary>
        /// <param name="functionGroup">The function group.</param>
        internal void Add(FunctionGroup functionGroup)
        {
            // Only gas injection groups are kept and other groups are ignored. A later gas
            // injection group replaces the earlier one.
            if (functionGroup is IGasInjection)
            {
                this.gasInjection = (IGasInjection)functionGroup;
            }
        }
    }
}
