/*
 * Request with five strings; AcctNumber here versus AcctNum on ManageProxyDetail means values read
 * from a detail entry have to be copied into a differently named property.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ManageProxyRequest
    {
        public string AcctNumber { get; set; }
        public string BrnCde { get; set; }
        public string ActionCde { get; set; }
        public string ProxyID { get; set; }
        public string AcctInfo { get; set; }
    }
}
