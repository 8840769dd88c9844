namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// State of a GIS port valve.
    /// </summary>
    public enum GisValveState
    {
        /// <summary>
        /// Port is available: its temperature is not controlled.
        /// </summary>
        Available,

        /// <summary>
        /// Valve is closed.
        /// </summary>
        Closed,

        /// <summary>
        /// Valve is open.
        /// </summary>
        Open
    }

    /// <summary>
    /// State of a GIS needle.
    /// </summary>
    public enum NeedleState
    {
        /// <summary>
        /// Needle is retracted.
        /// </summary>
        Retracted,

        /// <summary>
        /// Needle is inserted.
        /// </summary>
        Inserted
    }
}
