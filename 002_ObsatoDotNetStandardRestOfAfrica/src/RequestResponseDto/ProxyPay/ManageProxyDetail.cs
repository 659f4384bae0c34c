/*
 * One element of RegisteredProxyListResponse.ProxyIDs, with nine string fields and a Signature.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ManageProxyDetail
    {
        public string ActionCde { get; set; }
        public string ProxyID { get; set; }
        public string CustomerFullName { get; set; }
        public string AcctNum { get; set; }
        public string BrnCde { get; set; }
        /// <summary>
        /// Signature is typed object, so Newtonsoft.Json keeps whatever JSON it finds there; an
        /// object or array arrives as a JToken rather than a typed value.
        /// </summary>
        public object Signature { get; set; }
        public string RegistrationStatus { get; set; }
        public string MasterCIFId { get; set; }
        public string Refnum { get; set; }
        public string AcctInfo { get; set; }
    }
}
