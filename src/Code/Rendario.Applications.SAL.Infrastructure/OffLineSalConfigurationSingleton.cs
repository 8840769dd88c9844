namespace Rendario.Applications.SAL.Infrastructure
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Loads the offline configuration once, from OffLineSalConfiguration.xml in the application's base directory.
    /// </summary>
    public static class OffLineSalConfigurationSingleton
    {
        /// <summary>
        /// The offline configuration, loaded on first use.
        /// </summary>
        private static readonly Lazy<OffLineSalConfiguration> configuration = new Lazy<OffLineSalConfiguration>(Load);

        /// <summary>
        /// Gets the offline configuration.
        /// </summary>
        /// <returns>The offline configuration.</returns>
        public static OffLineSalConfiguration GetConfiguration()
        {
            // Lazy runs Load at most once, even when several threads ask at the same time. If Load
            // throws, the same exception is rethrown on every later call, so a missing or broken
            // file stays a failure until the process restarts.
            return configuration.Value;
        }

        /// <summary>
        /// Reads the offline configuration file.
        /// </summary>
        /// <returns>The offline configuration.</returns>
        private static OffLineSalConfiguration Load()
        {
            // The base directory is used rather than the working directory, so the file is found
            // wherever the process was started from.
            string path = Path.Combine(AppContext.BaseDirectory, "OffLineSalConfiguration.xml");
            // The stream is closed even when deserialization throws.
            using (FileStream stream = File.OpenRead(path))
            {
                return (OffLineSalConfiguration)new XmlSerializer(typeof(OffLineSalConfiguration)).Deserialize(stream);
            }
        }
    }
}
