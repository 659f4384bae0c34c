/*
 * Creation result with a single TxnMsg string; ClosePurposeAccountResponse has the same shape, yet
 * the two are distinct types.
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
    public class CreatePurposeAccountResponse
    {
        public string TxnMsg { get; set; }
    }
}
