namespace Rendario.Applications.SAL.GasInjection
{
    #region Actions

    /// <summary>
    /// Purge action of a GIS port.
    /// </summary>
    public interface IGisPurge
    {
        /// <summary>
        /// Gets a value indicating whether the action is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Gets a value indicating whether the action may be started.
        /// </summary>
        bool IsStartable { get; }

        /// <summary>
        /// Starts the purge.
        /// </summary>
        void Start();
    }

    /// <summary>
    /// Purge all action of the GIS.
    /// </summary>
    public interface IGisPurgeAll
    {
        /// <summary>
        /// Gets a value indicating whether the action is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Gets a value indicating whether the action may be started.
        /// </summary>
        bool IsStartable { get; }

        /// <summary>
        /// Starts the purge of all ports.
        /// </summary>
        void Start();
    }
    #endregion Actions

    #region Parameters

    /// <summary>
    /// Purge duration parameter (in seconds).
    /// </summary>
    public interface IPurgeDuration
    {
        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        int ActualValue { get; set; }
    }

    /// <summary>
    /// Time before purge parameter (in seconds).
    /// </summary>
    public interface ITimeBeforePurge
    {
        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        int ActualValue { get; set; }
    }

    /// <summary>
    /// Purge wait interval parameter (in seconds).
    /// </summary>
    public interface IPurgeWaitInterval
    {
        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        int ActualValue { get; set; }
    }

    /// <summary>
    /// Indication that a purge may be performed.
    /// </summary>
    public interface IPurgeRecommendation
    {
        /// <summary>
        /// Gets a value indicating whether a purge is recommended.
        /// </summary>
        bool ActualValue { get; }
    }
    #endregion Parameters
}
