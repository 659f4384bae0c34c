/*
 * Request with IsProxyPay typed as string, not bool as in ValidateBaseRequest, so it serializes as
 * JSON text rather than true or false.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class CustomerDetailRequest
    {
        public string IsProxyPay { get; set; }
    }
}
