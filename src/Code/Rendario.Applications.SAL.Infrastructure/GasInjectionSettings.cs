namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Gas injection section of the SAL configuration.
    /// </summary>
    public class GasInjectionSettings
    {
        /// <summary>
        /// Gets or sets the GIS settings.
        /// </summary>
        public GisSettings GisSettings { get; set; }
    }
}
