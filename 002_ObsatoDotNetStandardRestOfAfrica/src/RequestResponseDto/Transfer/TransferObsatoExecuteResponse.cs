/*
 * Execute result with RefNo and TxnMsg, extending OneTimePasswordResponse so that base type's
 * members come from the same JSON object; it uses RefNo rather than the TxnRefNo name of the
 * execute requests.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferObsatoExecuteResponse : OneTimePasswordResponse
    {
        public string RefNo { get; set; }
        public string TxnMsg { get; set; }
    }
}
