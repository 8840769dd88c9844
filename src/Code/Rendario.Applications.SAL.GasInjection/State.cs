namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// GIS Temperature Control State
    /// </summary>
    public enum GisTemperatureControlState
    {
        /// <summary>
        /// Port is inactive
        /// </summary>
        Inactive = 0,

        /// <summary>
        /// Port is active at set point
        /// </summary>
        ActiveAtSetPoint = 1,

        /// <summary>
        /// Port is active but still regulating
        /// </summary>
        ActiveRegulating = 2,

        /// <summary>
        /// Port is unavailable
        /// </summary>
        Unavailable = 3
    }
}
