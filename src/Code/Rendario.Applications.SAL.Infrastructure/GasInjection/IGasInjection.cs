namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// Gas injection function group.
    /// </summary>
    public interface IGasInjection
    {
        /// <summary>
        /// Gets the Gis.
        /// </summary>
        IGis Gis { get; }
    }
}
