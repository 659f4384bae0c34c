/*
 * Request with one AccNo string; AccNo here and ActNo on PurposeAccountLongForm are different
 * names, so a value taken from a list entry is copied across.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount
{
    public class PurposeAccountDetailRequest
    {
        public string AccNo { get; set; }

    }
}
