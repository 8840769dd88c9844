namespace Rendario.Applications.SAL.GasInjection
{
    using System.Configuration;

    using Rendario.Applications.SAL.Infrastructure;

    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// Gas injection function group implementation class.
    /// </summary>
    public class GasInjectionFunctionGroup : FunctionGroup, IGasInjection
    {
        #region Private constants

        /// <summary>
        /// GIS OM path
        /// </summary>
        private const string gisObjectModelName = "Instrument.GIS";

        #endregion Private constants

        #region Private Fields

        /// <summary>
        /// Gis Manager. 
        /// </summary>
        private IGis gisManager;
        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GasInjectionFunctionGroup"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session information.</param>
        public GasInjectionFunctionGroup(SALConfiguration configuration, SessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // The constructor takes concrete configuration and session types, while the
            // initializer accepts their interfaces. Calling the initializer again replaces the GIS
            // manager.
            this.InitializeGasInjectionFunctionGroup(configuration, sessionInfo);
        }

        #endregion Constructor

        #region Methods
        /// <summary>
        /// Initializes the gas injection functiongroup.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="sessionInfo">The session info.</param>
        public void InitializeGasInjectionFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
            // Checked before anything else, so a missing section stops construction with a
            // configuration error and no manager is created.
            if (configuration.GasInjectionSettings == null)
            {
                throw new ConfigurationErrorsException("No GasInjection settings specified in configuration");
            }

            GisSettings gisSettings = configuration.GasInjectionSettings.GisSettings;

            // Built through policy injection, so the returned IGis is a proxy whose tagged members
            // run through the configured handlers. The arguments must match a GisManager
            // constructor in this order.
            this.gisManager = PolicyInjection.Create<GisManager, IGis>(
                sessionInfo,
                gisSettings,
                gisObjectModelName);
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the Gis.
        /// </summary>
        public IGis Gis
        {
            get
            {
                // Returns the injected proxy, not the raw GisManager.
                return this.gisManager;
            }
        }
        #endregion Properties
    }
}
