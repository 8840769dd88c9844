namespace Rendario.Applications.SAL.Infrastructure
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of the offline (simulated) microscope.
    /// </summary>
    public class OffLineSalConfiguration
    {
        /// <summary>
        /// Gets or sets the names of the GIS ports.
        /// </summary>
        public List<string> GisNames { get; set; }
    }
}
