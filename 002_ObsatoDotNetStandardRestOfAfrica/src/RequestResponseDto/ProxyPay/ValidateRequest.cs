/*
 * Extends ValidateBaseRequest with IsQrScanned, AcctDesc and SaveAsFav; the two bools are sent as
 * false unless the caller sets them.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ValidateRequest : ValidateBaseRequest
    {
        public bool IsQrScanned { get; set; }
        public string AcctDesc { get; set; }
        public bool SaveAsFav { get; set; }
    }
}
