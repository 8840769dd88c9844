namespace Rendario.Applications.SAL.GasInjection
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Rendario.Common.Metadata;

    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// Gis needle control manages the insertion and retraction of all GIS ports.
    /// </summary>
    internal class GisNeedleControl
    {
        /// <summary>
        /// The gis port collection.
        /// </summary>
        private IList<IGisPort> gisPortCollection;

        /// <summary>
        /// The needle settings.
        /// </summary>
        private GisNeedleSettings needleSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="GisNeedleControl"/> class.
        /// </summary>
        /// <param name="gisPortCollection">The gis port collection.</param>
        /// <param name="needleSettings">The needle settings.</param>
        public GisNeedleControl(IList<IGisPort> gisPortCollection, GisNeedleSettings needleSettings)
        {
            // Keeps the manager's list itself, not a copy, so it sees the refills made by
            // BuildGisCollection.
            this.gisPortCollection = gisPortCollection;
            this.needleSettings = needleSettings;
        }

        /// <summary>
        /// Inserts the needle.
        /// </summary>
        /// <param name="needle">The needle.</param>
        public void InsertNeedle(GisNeedle needle)
        {
            // Waits only when DoInsert reports the insert is allowed. The delay is in seconds, and
            // 0 means no wait.
            if (needle.DoInsert())
            {
                Thread.Sleep(TimeSpan.FromSeconds(this.needleSettings.NeedleInsertDelayTime));
            }
        }

        /// <summary>
        /// Retracts the needle.
        /// </summary>
        /// <param name="needle">The needle.</param>
        public void RetractNeedle(GisNeedle needle)
        {
            // Waits only when DoRetract reports the retract is allowed. The delay is in seconds,
            // and 0 means no wait.
            if (needle.DoRetract())
            {
                Thread.Sleep(TimeSpan.FromSeconds(this.needleSettings.NeedleRetractDelayTime));
            }
        }

        /// <summary>
        /// Retracts all GIS needles.
        /// </summary>
        public void RetractAllGisNeedles()
        {
        }
    }
}
