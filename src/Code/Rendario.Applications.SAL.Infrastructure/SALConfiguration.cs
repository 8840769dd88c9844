namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// SAL configuration implementation class.
    /// </summary>
    public class SALConfiguration : ISALConfiguration
    {
        /// <summary>
        /// Gets or sets the gas injection settings.
        /// </summary>
        public GasInjectionSettings GasInjectionSettings { get; set; }
    }
}
