namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Session information implementation class.
    /// </summary>
    public class SessionInformation : ISessionInformation
    {
    }
}
