namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Outputs an indication that a purge may be performed.
    /// </summary>
    internal class PurgeRecommendation : ObjectModelParameterBoolean, IPurgeRecommendation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeRecommendation"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public PurgeRecommendation(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
	        // Starts false, so no purge is recommended until the first countdown elapses. The
	        // value is set before GisPort subscribes to ActualValueChanged, so it does not re-arm
	        // the timer.
	        this.ActualValue = false;
        }
    }
}
