namespace Rendario.Applications.SAL.GasInjection
{
    using Rendario.Applications.SAL.Infrastructure;

    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// Gis Heater object.
    /// </summary>
    internal class GisHeater
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GisHeater"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public GisHeater(SessionInformation sessionInfo, string objectModelName)
        {                  
        }

        /// <summary>
        /// Sets the heater on.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void SetHeaterOn()
        {
        }

        /// <summary>
        /// Sets the heater off.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void SetHeaterOff()
        {
        }
    }
}
