namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Integer parameter object.
    /// </summary>
    internal class ParameterInteger
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterInteger"/> class.
        /// </summary>
        public ParameterInteger()
        {
        }
    }
}
