namespace Rendario.Applications.SAL.GasInjection
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;
    using Rendario.Common.Quantities;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// GIS port object
    /// </summary>
    internal class GisPort : IGisPort
    {
        #region Private constants

        /// <summary>
        /// Gis Needle AOMAC path.
        /// </summary>
        private const string gisNeedleObjectModelName = "Needle";

        /// <summary>
        /// Gis Heater AOMAC path.
        /// </summary>
        private const string gisHeaterObjectModelName = "Heater";

        /// <summary>
        /// Time to wait for the GIS valve and heater to be at set point before returning to caller.
        /// </summary>
        private const int TimeToWaitForTemperatureAtSetPoint = 2000;

        /// <summary>
        /// The number of milli-seconds in a second.
        /// </summary>
        private const int Convert_To_ms = 1000;
        #endregion Private constants

        #region Private members

        /// <summary>
        /// Gis Needle object.
        /// </summary>
        private IGisNeedle gisNeedle;

        /// <summary>
        /// Gis Heater object.
        /// </summary>
        private GisHeater gisHeater;

        /// <summary>
        /// The temperature at set point flag
        /// </summary>
        private bool isTemperatureAtSetPoint;

        /// <summary>
        /// The gis ports
        /// </summary>
        private IList<IGisPort> gisPorts;

        /// <summary>
        /// Proxy for PurgeAction.
        /// </summary>
        private SalProxyHelper<GisPurge, IGisPurge> purgeAction;

        /// <summary>
        /// Proxy for PurgeDuration parameter.
        /// </summary>
        private SalProxyHelper<PurgeDuration, IPurgeDuration> purgeDuration;

        /// <summary>
        /// Proxy for TimeBeforePurge parameter.
        /// </summary>
        private SalProxyHelper<TimeBeforePurge, ITimeBeforePurge> timeBeforePurge;

        /// <summary>
        /// Proxy for PurgeRecommendation parameter.
        /// </summary>
        private SalProxyHelper<PurgeRecommendation, IPurgeRecommendation> purgeRecommendation;
        #endregion Private members

        #region Fields

        /// <summary>
        /// Gas type name of GIS
        /// </summary>
        private string gasType = string.Empty;

        /// <summary>
        /// State of GIS port
        /// </summary>
        private GisValveState state = GisValveState.Available;

        /// <summary>
        /// Timer to run purge time for GIS Port.
        /// </summary>
        private Timer purgeTimer;

        /// <summary>
        /// Lock for controlling access to the PurgeTimer and timeToPurgeLastSet.
        /// </summary>
        private object purgeTimeLock = new object();
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GisPort"/> class.
        /// </summary>
        /// <param name="gisNeedleControl">The gis needle control.</param>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="gisSettings">The gis settings.</param>
        /// <param name="gasTypeName">Name of the gas type.</param>
        public GisPort(GisNeedleControl gisNeedleControl, SessionInformation sessionInfo, GisSettings gisSettings, string gasTypeName)
        {
            this.gasType = gasTypeName;

            // With an empty prefix this formats to ".Needle". The heater path below likewise gives
            // ".Heater".
            string gisNeedlePath = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", "", gisNeedleObjectModelName);
            // The needle is created through policy injection so its tagged methods are
            // intercepted. The heater below is created with new, so its tagged methods are not.
            this.gisNeedle = PolicyInjection.Create<GisNeedle, IGisNeedle>(
                gisNeedleControl,
                sessionInfo,
                gisNeedlePath);

            string gisHeaterPath = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", "", gisHeaterObjectModelName);
            this.gisHeater = new GisHeater(sessionInfo, gisHeaterPath);

            this.purgeAction = new SalProxyHelper<GisPurge, IGisPurge>(
                new GisPurge(this.ExecutingPurge));
            // Purge duration is in seconds, defaults to 1 and is limited to 0..100. Both timing
            // parameters share purgeTimeLock with the timer code, so their writes serialise with
            // it.
            this.purgeDuration = new SalProxyHelper<PurgeDuration, IPurgeDuration>(
                new PurgeDuration(sessionInfo, ".PurgeDuration", 1, new Limits<int>(0, 100), this.purgeTimeLock));
            // Time before purge defaults to 60 s, so the first recommendation arrives 60 * 1000 =
            // 60000 ms after construction. The minimum of 1 keeps the due time positive.
            this.timeBeforePurge = new SalProxyHelper<TimeBeforePurge, ITimeBeforePurge>(
                new TimeBeforePurge(sessionInfo, ".TimeBeforePurge", 60, new Limits<int>(1, int.MaxValue), this.purgeTimeLock));
            this.purgeRecommendation = new SalProxyHelper<PurgeRecommendation, IPurgeRecommendation>(
                new PurgeRecommendation(sessionInfo, ".PurgeRecommended"));

            // Each change of the recommendation re-arms the countdown, both when the timer sets it
            // true and when a purge resets it to false.
            this.purgeRecommendation.ClassInstance.ActualValueChanged += this.TimeToPurgeActualValueChanged;
            // The timer is created disarmed, with infinite due time and period. It must exist
            // before RefreshPurgeTimer, which arms it as a one-shot.
            this.purgeTimer = new Timer(this.PurgeTimerProc, null, Timeout.Infinite, Timeout.Infinite);

            this.RefreshPurgeTimer();

            // Purging becomes startable only once the timer and all parameters exist.
            this.purgeAction.ClassInstance.SetIsStartable(true);
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Wait for the temperature to be at set point and notification to handle change state
        /// </summary>
        private void DoSetTemperature()
        {
            // Wait a fixed time before indicating the temperature is at set point.
            Thread.Sleep(TimeToWaitForTemperatureAtSetPoint);
            this.isTemperatureAtSetPoint = true;
            // Only an Available port advances to Closed. An Open or Closed port keeps its state,
            // so finishing the wait never closes an open valve.
            if (this.State == GisValveState.Available)
            {
                this.state = GisValveState.Closed;
                return;
            }
        }
        #endregion Methods

        #region Gis Port members

        /// <summary>
        /// Gets the gis needle.
        /// </summary>
        public IGisNeedle Needle
        {
            get
            {
                return this.gisNeedle;
            }
        }

        /// <summary>
        /// Gets the gas type of this ports
        /// </summary>
        public string GasType
        {
            get
            {
                try
                {
                    return this.gasType;
                }
                catch (Exception ex)
                {
                    SALGasInjectionException gasTypeException = new SALGasInjectionException("Cannot get GIS gas type", ex);
                    ExceptionPolicy.HandleException(gasTypeException, "SalInterfaceExceptionPolicy");
                    throw gasTypeException;        
                }
            }
        }

        /// <summary>
        /// Gets the port name
        /// </summary>
        /// <exception cref="SALGasInjectionException">SALGasInjectionException</exception>
        public string Name
        {
            get
            {
                try
                {
                    return this.gasType;
                }
                catch (Exception ex)
                {
                    SALGasInjectionException nameException = new SALGasInjectionException("Cannot get GIS port name", ex);
                    ExceptionPolicy.HandleException(nameException, "SalInterfaceExceptionPolicy");
                    throw nameException;
                }
            }
        }

        /// <summary>
        /// Starts the port control of the temperature
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void EnableTemperatureControl()
        {
            // Runs on a new thread so the caller returns at once; the flag and state change about
            // 2 s later. SetTempatureToSetPoint does the same wait on the caller's thread instead.
            Thread thread = new Thread(this.DoSetTemperature);
            thread.Start();
        }

        /// <summary>
        /// Stops the port control of the temperature.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void DisableTemperatureControl()
        {
            // An open valve must be closed first. Otherwise the port drops back to Available and
            // Open and Close are refused until temperature control is enabled again.
            if (this.State == GisValveState.Open)
            {
                throw new SALGasInjectionException();
            }

            this.state = GisValveState.Available;
            this.isTemperatureAtSetPoint = false;
        }

        /// <summary>
        /// Ensures the setpoint temperature is set.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void SetTempatureToSetPoint()
        {
            this.DoSetTemperature();
        }

        /// <summary>
        /// Determines whether the port is operational (ie at setpoint)
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public bool IsTemperatureAtSetPoint
        {
            get
            {
                try
                {
                    return this.isTemperatureAtSetPoint;
                }
                catch (Exception ex)
                {
                    SALGasInjectionException temperatureException = new SALGasInjectionException("Cannot determine if GIS temperature is at setpoint value", ex);
                    ExceptionPolicy.HandleException(temperatureException, "SalInterfaceExceptionPolicy");
                    throw temperatureException;
                }
            }
        }

        /// <summary>
        /// Close the port
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void Close()
        {
            // Requires temperature control to be enabled and its set-point wait to have finished.
            if (!this.IsTemperatureAtSetPoint || this.State == GisValveState.Available)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            this.state = GisValveState.Closed;
        }

        /// <summary>
        /// Open the port
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void Open()
        {
            // The port list is read from the microscope interface on every call, so the
            // exclusivity check covers every GIS port.
            this.gisPorts = Microscope.GetMicroscopeInterface().GasInjection.Gis.Ports;

            foreach (IGisPort port in this.gisPorts)
            {
                // At most one port may be open at a time. This port is skipped, so opening an
                // already open port succeeds.
                if (port.State == GisValveState.Open && !port.Equals(this))
                {
                    throw new SALGasInjectionException("GIS port valve is not controllable");                 
                }
            }

            if (!this.IsTemperatureAtSetPoint || this.State == GisValveState.Available)
            {
                throw new SALGasInjectionException("GIS port valve is not controllable");
            }

            this.state = GisValveState.Open;        
        }

        /// <summary>
        /// Gets the current state
        /// </summary>
        public GisValveState State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// Gets life time for GIS
        /// </summary>
        public long LifeTime
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Gets the expected life time.
        /// </summary>
        public long ExpectedLifeTime
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Gets temperature for GIS
        /// </summary>
        public Temperature Temperature
        {
            get
            {
                return new Temperature(20);
            }
        }

        /// <summary>
        /// Gets Purge action
        /// </summary>
        /// <remarks>
        /// From Gis Port.
        /// </remarks>
        public IGisPurge Purge
        {
            get
            {
                return this.purgeAction.Proxy;
            }
        }

        /// <summary>
        /// Gets the purge duration.
        /// </summary>
        public IPurgeDuration PurgeDuration
        {
            get
            {
                return this.purgeDuration.Proxy;
            }
        }

        /// <summary>
        /// Gets purge recommendation.
        /// </summary>
        public IPurgeRecommendation PurgeRecommendation
        {
            get
            {
                return this.purgeRecommendation.Proxy;
            }
        }

        /// <summary>
        /// Gets time to wait before purging.
        /// </summary>
        public ITimeBeforePurge TimeBeforePurge
        {
            get
            {
                return this.timeBeforePurge.Proxy;
            }
        }
        #endregion Gis Port members

        #region Private methods

        /// <summary>
        /// Called when the purge action is executing.
        /// </summary>
        private void ExecutingPurge()
        {
            // Set the Start methods to unavailable for the purge action.
            this.purgeAction.ClassInstance.SetIsStartable(false);
            
            // Wait for the purge.
            Thread.Sleep(this.PurgeDuration.ActualValue * Convert_To_ms);

            // Lock before updating purge recommendation flag.
            lock (this.purgeTimeLock)
            {
                // Reached after sleeping PurgeDuration seconds; the default of 1 s gives 1 * 1000
                // = 1000 ms. The lock serialises this write with the timer callback.
                this.purgeRecommendation.ClassInstance.ActualValue = false;
            }

            // Purge has finished, allow the purge action to be started.
            this.purgeAction.ClassInstance.SetIsStartable(true);

            // Restarts the countdown from the end of the purge, so the next recommendation comes
            // TimeBeforePurge seconds later even if the flag was already false.
            this.RefreshPurgeTimer();
        }

        /// <summary>
        /// Refreshes the purge timer.
        /// </summary>
        private void RefreshPurgeTimer()
        {
            // Lock before accessing
            lock (this.purgeTimeLock)
            {
                // One-shot timer with the due time in milliseconds and no period, e.g. 60 s gives
                // 60000 ms. Calling Change again replaces any pending due time.
                this.purgeTimer.Change(this.timeBeforePurge.ClassInstance.ActualValue * Convert_To_ms, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Handles the ActualValueChanged event of the PurgeRecommendation object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TimeToPurgeActualValueChanged(object sender, EventArgs<bool> e)
        {
            // If the event is raised synchronously, this runs while PurgeTimerProc or
            // ExecutingPurge holds purgeTimeLock. Monitor locks are reentrant on the same thread,
            // so taking the lock again does not block.
            this.RefreshPurgeTimer();
        }

        /// <summary>
        /// Called when the purge timer elapses.
        /// </summary>
        /// <param name="state">The state.</param>
        private void PurgeTimerProc(object state)
        {
            lock (this.purgeTimeLock)
            {
                // Runs on a thread-pool thread when the countdown elapses. The lock keeps this
                // write from interleaving with purge completion or a timer refresh.
                this.purgeRecommendation.ClassInstance.ActualValue = true;
            }
        }

        /// <summary>
        /// Results of waiting for the gis valve/heater to be at setpoint.
        /// </summary>
        private enum WaitForTemperatureAtSetpointResult
        {
            Timeout, 
            AtSetpoint, 
            SetpointReached    
        }
        #endregion Private methods
    }
}
