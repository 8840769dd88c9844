namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Base class of the function groups of the microscope.
    /// </summary>
    public abstract class FunctionGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionGroup"/> class and adds it to the microscope.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session information.</param>
        protected FunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo)
        {
            // Runs before the derived constructor body, so the registered object is not yet fully
            // initialized. The parameters are not used here.
            Microscope.GetMicroscopeInterface().Add(this);
        }
    }
}
