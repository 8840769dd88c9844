namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Information on the session a function group serves.
    /// </summary>
    public interface ISessionInformation
    {
    }
}
