using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// Headers provided when the application starts to adjust how the application environment is being set up
    /// </summary>
    internal class EnvironmentConfigurations
    {
        /// <summary>
        /// Gets or sets the details of the state server that the state application connects to.
        /// </summary>
        public GatewayEnvironment GatewayEnvironment { get; set; }

        /// <summary>
        /// Gets or sets the details of the reverse geolocation service used by the application
        /// </summary>
        public GeoLocationEnvironment GeoLocationEnvironment { get; set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="EnvironmentConfigurations"/> class from being created.
        /// </summary>
        private EnvironmentConfigurations()
        {
        }

        /// <summary>
        /// Loads the environment configurations from file
        /// </summary>
        /// <returns>Returns the environment configurations</returns>
        public static EnvironmentConfigurations Load()
        {
            // The name is the full manifest resource name, namespace included, so moving or
            // renaming the JSON file breaks loading. Deserialisation fills the properties through
            // their public setters.
            return AssemblyResources.GetObjectFromResourcePath<EnvironmentConfigurations>("LorvoVio.Model.Internals.EnvironmentConfig.json");
        }
    }
}
