namespace Rendario.Applications.SAL.GasInjection
{
    using System.Xml.Serialization;

    /// <summary>
    /// Gis Needle Settings
    /// </summary>
    internal class GisNeedleSettings 
    {
        /// <summary>
        /// Duration (in seconds) it takes to insert the needle.
        /// </summary>
        private double needleInsertDelayTime;

        /// <summary>
        /// Duration (in seconds) it takes to retract the needle.
        /// </summary>
        private double needleRetractDelayTime;

        /// <summary>
        /// Gets or sets the amount of time it takes to insert the needle in seconds.
        /// </summary>
        public double NeedleInsertDelayTime
        {
            // Both values are in seconds and may be fractional, e.g. 2.5 for two and a half
            // seconds. This class applies no range or sign check.
            get { return this.needleInsertDelayTime; }
            set { this.needleInsertDelayTime = value; }
        }

        /// <summary>
        /// Gets or sets the amount of time it takes to retract the needle in seconds.
        /// </summary>
        public double NeedleRetractDelayTime
        {
            get { return this.needleRetractDelayTime; }
            set { this.needleRetractDelayTime = value; }
        }
    }
}
