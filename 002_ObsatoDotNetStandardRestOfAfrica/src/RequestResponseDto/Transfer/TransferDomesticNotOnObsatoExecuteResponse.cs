/*
 * Execute result with TxnMsg, extending OneTimePasswordResponse so that base type's members are
 * filled from the same JSON object.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticNotOnObsatoExecuteResponse : OneTimePasswordResponse
    {
        public string TxnMsg { get; set; }
    }
}
