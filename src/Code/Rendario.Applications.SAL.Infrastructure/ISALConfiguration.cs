namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// SAL configuration.
    /// </summary>
    public interface ISALConfiguration
    {
        /// <summary>
        /// Gets the gas injection settings; <c>null</c> when none are specified.
        /// </summary>
        GasInjectionSettings GasInjectionSettings { get; }
    }
}
