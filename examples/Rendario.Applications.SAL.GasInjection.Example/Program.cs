/*
 * Main builds a configuration with empty gas injection and GIS settings, creates the function
 * group from it and a new session, and takes its Gis. It prints every port, then works the "Pt"
 * port through temperature, open, close, needle and purge steps, and ends with a purge of all
 * ports, printing state after each call.
 */
namespace Rendario.Applications.SAL.GasInjection.Example
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    /// <summary>
    /// Drives the offline gas injection function group as a caller does.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Lists the ports, then works the Pt port and purges all ports.
        /// </summary>
        public static void Main()
        {
            // The settings objects are filled in before the function group is constructed, because
            // the constructor receives this configuration.
            SALConfiguration configuration = new SALConfiguration();
            configuration.GasInjectionSettings = new GasInjectionSettings();
            configuration.GasInjectionSettings.GisSettings = new GisSettings();
            IGis gis = new GasInjectionFunctionGroup(configuration, new SessionInformation()).Gis;

            foreach (IGisPort port in gis.Ports)
            {
                Console.WriteLine("Port {0}: {1}, {2} C", port.Name, port.State, port.Temperature.Value);
            }

            // The port is looked up by gas type, not by its name.
            IGisPort pt = gis.GetPortByGasType("Pt");
            pt.SetTempatureToSetPoint();
            Console.WriteLine("Pt at set point: {0}, {1}", pt.IsTemperatureAtSetPoint, pt.State);
            pt.Open();
            Console.WriteLine("Pt opened: {0}", pt.State);
            pt.Close();
            Console.WriteLine("Pt closed: {0}", pt.State);

            pt.Needle.Insert();
            Console.WriteLine("Pt needle inserted: {0}", pt.Needle.State);
            pt.Needle.Retract();
            Console.WriteLine("Pt needle retracted: {0}", pt.Needle.State);

            pt.Purge.Start();
            // Duration and recommendation are read only after Start returns.
            Console.WriteLine("Pt purged for {0} s; purge recommended: {1}", pt.PurgeDuration.ActualValue, pt.PurgeRecommendation.ActualValue);

            gis.PurgeAll.Start();
            Console.WriteLine("All ports purged, {0} s apart; purge all startable: {1}", gis.PurgeWaitInterval.ActualValue, gis.PurgeAll.IsStartable);
        }
    }
}
