namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Common.Quantities;

    /// <summary>
    /// A GIS port: its valve and heater, needle and purge.
    /// </summary>
    public interface IGisPort
    {
        /// <summary>
        /// Gets the gis needle.
        /// </summary>
        IGisNeedle Needle { get; }

        /// <summary>
        /// Gets the gas type of this port.
        /// </summary>
        string GasType { get; }

        /// <summary>
        /// Gets the port name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether the port is operational (ie at setpoint).
        /// </summary>
        bool IsTemperatureAtSetPoint { get; }

        /// <summary>
        /// Gets the current valve state.
        /// </summary>
        GisValveState State { get; }

        /// <summary>
        /// Gets life time for GIS.
        /// </summary>
        long LifeTime { get; }

        /// <summary>
        /// Gets the expected life time.
        /// </summary>
        long ExpectedLifeTime { get; }

        /// <summary>
        /// Gets temperature for GIS.
        /// </summary>
        Temperature Temperature { get; }

        /// <summary>
        /// Gets the purge action.
        /// </summary>
        IGisPurge Purge { get; }

        /// <summary>
        /// Gets the purge duration.
        /// </summary>
        IPurgeDuration PurgeDuration { get; }

        /// <summary>
        /// Gets the purge recommendation.
        /// </summary>
        IPurgeRecommendation PurgeRecommendation { get; }

        /// <summary>
        /// Gets time to wait before purging.
        /// </summary>
        ITimeBeforePurge TimeBeforePurge { get; }

        /// <summary>
        /// Starts the port control of the temperature.
        /// </summary>
        void EnableTemperatureControl();

        /// <summary>
        /// Stops the port control of the temperature.
        /// </summary>
        void DisableTemperatureControl();

        /// <summary>
        /// Ensures the setpoint temperature is set.
        /// </summary>
        void SetTempatureToSetPoint();

        /// <summary>
        /// Close the port.
        /// </summary>
        void Close();

        /// <summary>
        /// Open the port.
        /// </summary>
        void Open();
    }
}
