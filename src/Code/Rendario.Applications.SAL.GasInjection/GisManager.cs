namespace Rendario.Applications.SAL.GasInjection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Rendario.Applications.SAL.Infrastructure;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// Gis manager object.
    /// </summary>
    internal class GisManager : IGis
    {
        #region Private Fields
        /// <summary>
        /// List of all available Gis ports objects.
        /// </summary>
        private IList<IGisPort> gisPortCollection;

        /// <summary>
        /// The Gis Needle Control
        /// </summary>
        private GisNeedleControl gisNeedleControl;

        /// <summary>
        /// Kept so that Ports can rebuild the collection with the same arguments the constructor
        /// used.
        /// </summary>
        private SessionInformation sessionInfo;

        private GisSettings gisSettings;

        /// <summary>
        /// Proxy for PurgeAll action.
        /// </summary>
        private SalProxyHelper<GisPurgeAll, IGisPurgeAll> purgeAll;

        /// <summary>
        /// Proxy for PurgeWaitInterval parameter.
        /// </summary>
        private SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval> purgeWaitInterval;

        /// <summary>
        /// Lock object.
        /// </summary>
        private object purgeLockObject = new object();
        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GisManager"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="gisSettings">The GIS settings.</param>
        /// <param name="objectModelName">Name of the object model.</param>
        public GisManager(SessionInformation sessionInfo, GisSettings gisSettings, string objectModelName)
        {
            this.sessionInfo = sessionInfo;
            this.gisSettings = gisSettings;
            // GisNeedleControl keeps this same list instance, so it is created before that control
            // and is later only cleared and refilled, never replaced.
            this.gisPortCollection = new List<IGisPort>();

            // Both delays are zero, so inserting or retracting a needle through GisNeedleControl
            // does not wait.
            GisNeedleSettings needleSettings = new GisNeedleSettings();
            needleSettings.NeedleInsertDelayTime = 0;
            needleSettings.NeedleRetractDelayTime = 0; 
            this.gisNeedleControl = new GisNeedleControl(this.gisPortCollection, needleSettings);

            // Implement purge all action.
            this.purgeAll = new SalProxyHelper<GisPurgeAll, IGisPurgeAll>(
                new GisPurgeAll(this.PurgeAllStart));
            // Starts at 1 second and accepts 0 to 5000 seconds. It shares purgeLockObject, so
            // writes to the value and the read in PurgeAllStart lock the same object.
            this.purgeWaitInterval = new SalProxyHelper<PurgeWaitInterval, IPurgeWaitInterval>(
                new PurgeWaitInterval(
                    sessionInfo,
                    objectModelName + ".GisPurgeInterval",
                    1,
                    new Limits<int>(0, 5000),
                    this.purgeLockObject));

            // Purge all can be started from construction on; PurgeAllStart clears this flag only
            // while it runs.
            this.purgeAll.ClassInstance.SetIsStartable(true);

            // Fills the collection now, so that the lookups by gas type or name work before Ports
            // is first read.
            this.BuildGisCollection(sessionInfo, gisSettings);
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets a list of GIS ports available.
        /// </summary>
        /// <value>The ports.</value>
        [Tag("SalInterfaceMethod")]
        public IList<IGisPort> Ports
        {
            get
            {
                // Every read rebuilds the collection from the configuration, reusing port objects
                // whose names are still listed. The copy returned keeps callers from changing the
                // internal list.
                this.BuildGisCollection(this.sessionInfo, this.gisSettings);
                return new List<IGisPort>(this.gisPortCollection);
            }
        }

        /// <summary>
        /// Gets the port by gas type.
        /// </summary>
        /// <param name="gasType">Type of the gas.</param>
        /// <returns>IGisPort.</returns>
        [Tag("SalInterfaceMethod")]
        public IGisPort GetPortByGasType(string gasType)
        {
            try
            {
                IGisPort gis = null;
                foreach (IGisPort port in this.gisPortCollection)
                {
                    // The match ignores case, and the first match wins if several ports share a
                    // gas type. Only ports present at the last rebuild are searched.
                    if (string.Compare(port.GasType, gasType, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        gis = port;
                        break;
                    }
                }

                // This not-found exception is caught below and wrapped again, so callers see "GIS
                // port not found" with this message as the inner exception.
                if (gis == null)
                {
                    string message = string.Format("No GIS found with gas type '{0}'", gasType);
                    throw new SALGasInjectionException(message);
                }

                return gis;
            }
            catch (Exception ex)
            {
                // Every failure, including not found, is wrapped, passed to the exception policy,
                // then thrown to the caller.
                SALGasInjectionException getPortByGasType = new SALGasInjectionException("GIS port not found", ex);
                ExceptionPolicy.HandleException(getPortByGasType, "SalInterfaceExceptionPolicy");
                throw getPortByGasType;
            }
        }

        /// <summary>
        /// Gets the port by name.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <returns>IGisPort.</returns>
        [Tag("SalInterfaceMethod")]
        public IGisPort GetPortByName(string portName)
        {
            try
            {
                IGisPort gis = null;
                foreach (IGisPort port in this.gisPortCollection)
                {
                    // Name matching here ignores case, while BuildGisCollection matches names
                    // exactly.
                    if (string.Compare(port.Name, portName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        gis = port;
                        break;
                    }
                }

                if (gis == null)
                {
                    string message = string.Format("No GIS found with port name '{0}'", portName);
                    throw new SALGasInjectionException(message);
                }

                return gis;
            }
            catch (Exception ex)
            {
                SALGasInjectionException getPortByName = new SALGasInjectionException("GIS port not found", ex);
                ExceptionPolicy.HandleException(getPortByName, "SalInterfaceExceptionPolicy");
                throw getPortByName;
            }
        }

        /// <summary>
        /// Retracts all GIS needles.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void RetractAllNeedles()
        {
            try
            {
                // A port that throws ends the loop, so the needles of the ports after it are not
                // retracted.
                foreach (IGisPort port in this.gisPortCollection)
                {
                    port.Needle.Retract();
                }
            }
            catch (Exception ex)
            {
                SALGasInjectionException retractNeedles = new SALGasInjectionException("Cannot retract all GIS needles", ex);
                ExceptionPolicy.HandleException(retractNeedles, "SalInterfaceExceptionPolicy");
                throw retractNeedles;
            }
        }

        /// <summary>
        /// Builds the GIS collection.
        /// </summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="gisSettings">The GIS settings.</param>
        private void BuildGisCollection(SessionInformation sessionInfo, GisSettings gisSettings)
        {
            // The new list is built separately and then copied into the shared list in place,
            // because GisNeedleControl holds a reference to that list. The order follows the
            // configuration, and ports that are no longer configured are dropped.
            List<IGisPort> newList = new List<IGisPort>();

            foreach (var gisName in OffLineSalConfigurationSingleton.GetConfiguration().GisNames)
            {
                // Reuse is looked up in the previous collection, not in newList. On the first
                // build, a name listed twice therefore yields two separate port objects.
                IGisPort gisPort = this.gisPortCollection.FirstOrDefault(s => s.Name == gisName) ??
                                PolicyInjection.Create<GisPort, IGisPort>(this.gisNeedleControl, sessionInfo, gisSettings, gisName);
                newList.Add(gisPort);
            }

            this.gisPortCollection.Clear();

            foreach (IGisPort gisPort in newList)
            {
                this.gisPortCollection.Add(gisPort);
            }
        }

        #endregion Public Methods

        #region IGis members

        /// <summary>
        /// Gets the purge all action.
        /// </summary>
        /// <remarks>
        /// Implements IGis.PurgeAll.
        /// </remarks>
        public IGisPurgeAll PurgeAll
        {
            get
            {
                return this.purgeAll.Proxy;
            }
        }

        /// <summary>
        /// Gets the purge wait interval.
        /// </summary>
        /// <remarks>
        /// Implements IGis.PurgeWaitInterval.
        /// </remarks>
        public IPurgeWaitInterval PurgeWaitInterval
        {
            get
            {
                return this.purgeWaitInterval.Proxy;
            }
        }
        #endregion IGis members

        #region Private methods

        /// <summary>
        /// Called when the purge all action is executed.
        /// </summary>
        private void PurgeAllStart()
        {
            // Temporarily disable the start of purge all.
            this.purgeAll.ClassInstance.SetIsStartable(false);

            // Read again for each port, so a value changed during a purge all applies to the next
            // port.
            int purgeWaitTime;

            // The finally block restores startability even when a port's Start throws; that throw
            // also ends the loop.
            try
            {
                // Iterate through all ports in the port collection.
                foreach (IGisPort port in this.Ports)
                {
                    // Only purge available and startable ports.
                    if (port.Purge.IsAvailable && port.Purge.IsStartable)
                    {
                        // Lock before accessing parameter.
                        lock (this.purgeLockObject)
                        {
                            // Converts seconds to milliseconds: 3 gives 3000 ms, and the maximum
                            // of 5000 gives 5,000,000 ms, which still fits in an int. The wait
                            // comes before every port, the first one included.
                            purgeWaitTime = this.purgeWaitInterval.ClassInstance.ActualValue * 1000;
                        }

                        // Wait before starting purge.
                        Thread.Sleep(purgeWaitTime);
                        // The sleep runs outside the lock, so writers of the interval are not
                        // blocked during the wait.
                        port.Purge.Start();
                    }
                }
            }
            finally
            {
                // Enable the start of purge all.
                this.purgeAll.ClassInstance.SetIsStartable(true);
            }
        }
        #endregion Private methods
    }
}
