/*
 * Holds the three collaborators the service classes share: the RequestManager that sends calls,
 * the client information merged into each request, and the environment whose Url each call uses.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using System;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class ServiceBase
    {
        protected RequestManager RequestManager { get; }
        protected GatewayClientInformation GatewayClientInformation { get; }
        protected EnvironmentBase Environment { get; }

        /// <summary>
        /// No null checks: a null argument is stored as is and fails only when a service method
        /// first uses it.
        /// </summary>
        public ServiceBase(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, EnvironmentBase environment)
        {
            RequestManager = requestManager;
            GatewayClientInformation = gatewayClientInformation;
            Environment = environment;
        }
    }
}
