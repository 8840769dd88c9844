// One Microscope per process: the tests must not run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Rendario.Applications.SAL.GasInjection.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    using Rendario.Applications.SAL.Infrastructure;

    using Xunit;

    /// <summary>
    /// Tests of the gas injection function group, driven as a caller drives it.
    /// </summary>
    public class GasInjectionFunctionGroupTests
    {
        /// <summary>
        /// A configuration with gas injection settings gives the offline ports; one without is refused.
        /// </summary>
        [Fact]
        public void CreatesFromConfigurationAndRefusesOneWithoutGasInjectionSettings()
        {
            // The order Pt, W, C is checked, not just which ports exist.
            Assert.Equal(new[] { "Pt", "W", "C" }, CreateGis().Ports.Select(port => port.Name));

            ConfigurationErrorsException refused = Assert.Throws<ConfigurationErrorsException>(
                () => new GasInjectionFunctionGroup(new SALConfiguration(), new SessionInformation()));
            // The exact message is asserted, so rewording it breaks this test.
            Assert.Equal("No GasInjection settings specified in configuration", refused.Message);
        }

        /// <summary>
        /// Ports are found by gas type and by name; an unknown one is refused.
        /// </summary>
        [Fact]
        public void FindsPortsByGasTypeAndByName()
        {
            IGis gis = CreateGis();

            // Gas type lookup is expected to ignore case, because "pt" must find "Pt". Name lookup
            // is only checked with exact case.
            Assert.Equal("Pt", gis.GetPortByGasType("pt").GasType);
            Assert.Equal("W", gis.GetPortByName("W").Name);
            Assert.Equal("GIS port not found", Assert.Throws<SALGasInjectionException>(() => gis.GetPortByGasType("Xe")).Message);
            Assert.Equal("GIS port not found", Assert.Throws<SALGasInjectionException>(() => gis.GetPortByName("Xe")).Message);
        }

        /// <summary>
        /// Temperature control brings a port to set point, in the foreground or the background, and stops.
        /// </summary>
        [Fact]
        public void ControlsTemperature()
        {
            IGisPort port = CreateGis().GetPortByName("Pt");
            Assert.Equal(GisValveState.Available, port.State);
            Assert.False(port.IsTemperatureAtSetPoint);
            Assert.Equal(20, port.Temperature.Value);

            // This call returns only once the valve is Closed and the set point is reached.
            port.SetTempatureToSetPoint();
            Assert.Equal(GisValveState.Closed, port.State);
            Assert.True(port.IsTemperatureAtSetPoint);

            port.DisableTemperatureControl();
            Assert.Equal(GisValveState.Available, port.State);
            Assert.False(port.IsTemperatureAtSetPoint);

            // Enabling control does not wait, so the state is still Available right after the call
            // and has to be polled.
            port.EnableTemperatureControl();
            Assert.Equal(GisValveState.Available, port.State);
            Assert.True(WaitUntil(() => port.State == GisValveState.Closed && port.IsTemperatureAtSetPoint));

            port.Open();
            // With the valve open, temperature control cannot be switched off, and the valve stays
            // open.
            Assert.Throws<SALGasInjectionException>(() => port.DisableTemperatureControl());
            Assert.Equal(GisValveState.Open, port.State);
        }

        /// <summary>
        /// Valves open at set point only, one port at a time, and close; a list of ports stays as handed out.
        /// </summary>
        [Fact]
        public void OpensAndClosesValves()
        {
            IGis gis = CreateGis();
            // This list is taken before any port is at set point, and later steps check that it
            // still holds the same ports in the same order.
            IList<IGisPort> ports = gis.Ports;
            // Opening is refused before the port reaches set point.
            Assert.Throws<SALGasInjectionException>(() => ports[0].Open());

            foreach (IGisPort port in gis.Ports)
            {
                port.SetTempatureToSetPoint();
                port.Open();
                Assert.Equal(GisValveState.Open, port.State);
                port.Close();
                Assert.Equal(GisValveState.Closed, port.State);
            }

            ports[0].Open();
            Assert.Equal(new[] { "Pt", "W", "C" }, ports.Select(port => port.Name));
            // With Pt open, a second port is refused and stays Closed.
            Assert.Throws<SALGasInjectionException>(() => ports[1].Open());
            Assert.Equal(GisValveState.Closed, ports[1].State);
        }

        /// <summary>
        /// A needle is inserted and retracted alone; all needles are retracted together.
        /// </summary>
        [Fact]
        public void InsertsAndRetractsNeedles()
        {
            IGis gis = CreateGis();
            IGisNeedle needle = gis.GetPortByName("Pt").Needle;
            Assert.Equal(NeedleState.Retracted, needle.State);

            needle.Insert();
            Assert.True(needle.IsInserted());
            Assert.False(needle.IsRetracted());
            Assert.All(gis.Ports.Skip(1), port => Assert.Equal(NeedleState.Retracted, port.Needle.State));

            needle.Retract();
            Assert.Equal(NeedleState.Retracted, needle.State);

            needle.Insert();
            gis.GetPortByName("C").Needle.Insert();
            gis.RetractAllNeedles();
            Assert.All(gis.Ports, port => Assert.True(port.Needle.IsRetracted()));
        }

        /// <summary>
        /// A purge takes its duration, is not started twice at once, and restarts the time before the next recommendation.
        /// </summary>
        [Fact]
        public void PurgesPort()
        {
            IGisPort port = CreateGis().GetPortByName("W");
            port.TimeBeforePurge.ActualValue = 1;
            // 101 is out of range for the duration, and the setter rejects it.
            Assert.Throws<ArgumentOutOfRangeException>(() => port.PurgeDuration.ActualValue = 101);

            Stopwatch purge = Stopwatch.StartNew();
            // Start blocks for the whole purge, so it runs on its own thread. That lets the test
            // see the purge as not startable and a second start being refused.
            Thread running = new Thread(port.Purge.Start);
            running.Start();
            Assert.True(WaitUntil(() => !port.Purge.IsStartable));
            Assert.Throws<InvalidOperationException>(() => port.Purge.Start());
            running.Join();
            Assert.True(purge.ElapsedMilliseconds >= 990);
            Assert.True(port.Purge.IsStartable);
            Assert.False(port.PurgeRecommendation.ActualValue);

            // With TimeBeforePurge at 1, the recommendation comes back by itself after the purge.
            Assert.True(WaitUntil(() => port.PurgeRecommendation.ActualValue));

            // A zero-length purge still counts and clears the recommendation.
            port.PurgeDuration.ActualValue = 0;
            port.Purge.Start();
            Assert.False(port.PurgeRecommendation.ActualValue);
        }

        /// <summary>
        /// Purge all purges every port and can be started again.
        /// </summary>
        [Fact]
        public void PurgesAllPorts()
        {
            IGis gis = CreateGis();
            // Zero wait and zero durations let PurgeAll finish at once, so the checks right after
            // Start hold.
            gis.PurgeWaitInterval.ActualValue = 0;
            foreach (IGisPort port in gis.Ports)
            {
                port.PurgeDuration.ActualValue = 0;
                port.TimeBeforePurge.ActualValue = 1;
            }

            gis.PurgeAll.Start();
            Assert.True(gis.PurgeAll.IsStartable);
            Assert.All(gis.Ports, port => Assert.False(port.PurgeRecommendation.ActualValue));
            Assert.True(WaitUntil(() => gis.Ports.All(port => port.PurgeRecommendation.ActualValue)));
        }

        /// <summary>
        /// Creates a function group as a caller does and returns its GIS.
        /// </summary>
        /// <returns>The GIS.</returns>
        private static IGis CreateGis()
        {
            SALConfiguration configuration = new SALConfiguration();
            configuration.GasInjectionSettings = new GasInjectionSettings();
            configuration.GasInjectionSettings.GisSettings = new GisSettings();
            return new GasInjectionFunctionGroup(configuration, new SessionInformation()).Gis;
        }

        /// <summary>
        /// Waits up to five seconds for a condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns><c>true</c> once the condition holds; <c>false</c> if it never did.</returns>
        private static bool WaitUntil(Func<bool> condition)
        {
            // SpinUntil returns false on timeout rather than throwing, so the caller's Assert.True
            // reports it.
            return SpinWait.SpinUntil(condition, 5000);
        }
    }
}
