namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Settings of the gas injection system.
    /// </summary>
    public class GisSettings
    {
    }
}
