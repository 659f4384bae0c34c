/*
 * Appends a fixed set of device and application keys to an outgoing request parameter dictionary,
 * taking the device identifier from shared gateway client state and the rest from the injected
 * device and application information.
 */
using System.Collections.Generic;
using Obsato.Xamarin.Platform;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public class GatewayClientInformation
    {
        private readonly IDeviceInfo _deviceInfo;
        private readonly IApplicationInformation _applicationInformation;

        /// <summary>
        /// Constructor to create an Gateway Client Information class
        /// </summary>
        public GatewayClientInformation(IDeviceInfo deviceInfo, IApplicationInformation applicationInformation)
        {
            _deviceInfo = deviceInfo;
            _applicationInformation = applicationInformation;
        }

        /// <summary>
        /// Method to include device information in the request parameters
        /// </summary>
        public void IncludeInformation(Dictionary<string, string> requestParameters)
        {
            // Dictionary.Add throws on an existing key, so the dictionary must not already hold
            // any of these keys and this method can run only once per dictionary; a failure
            // partway leaves the earlier keys added.
            requestParameters.Add("BMB_DEVICE_ID", StateGatewayClient.DeviceIdentifier);
            requestParameters.Add("BMB_DEVICE_OS_NAME", _deviceInfo.OperatingSystem);
            requestParameters.Add("BMB_DEVICE_OS_VESRION", _deviceInfo.OperatingSystemVersion);
            requestParameters.Add("BMB_DEVICE_MODEL_NAME", _deviceInfo.Manufacturer);
            requestParameters.Add("BMB_APPLICATION_VERSION", _applicationInformation.VersionString);
            requestParameters.Add("BMB_APPLICATION_INTEGRITY", "N");
            requestParameters.Add("serVer", "4.0");
        }
    }
}
