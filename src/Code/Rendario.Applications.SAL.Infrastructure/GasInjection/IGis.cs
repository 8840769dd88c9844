namespace Rendario.Applications.SAL.GasInjection
{
    using System.Collections.Generic;

    /// <summary>
    /// The gas injection system: its ports and the actions on all of them.
    /// </summary>
    public interface IGis
    {
        /// <summary>
        /// Gets a list of GIS ports available.
        /// </summary>
        IList<IGisPort> Ports { get; }

        /// <summary>
        /// Gets the purge all action.
        /// </summary>
        IGisPurgeAll PurgeAll { get; }

        /// <summary>
        /// Gets the time (in seconds) to wait before each port's purge in a purge all.
        /// </summary>
        IPurgeWaitInterval PurgeWaitInterval { get; }

        /// <summary>
        /// Gets the port by gas type.
        /// </summary>
        /// <param name="gasType">Type of the gas.</param>
        /// <returns>IGisPort.</returns>
        IGisPort GetPortByGasType(string gasType);

        /// <summary>
        /// Gets the port by name.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <returns>IGisPort.</returns>
        IGisPort GetPortByName(string portName);

        /// <summary>
        /// Retracts all GIS needles.
        /// </summary>
        void RetractAllNeedles();
    }
}
