/*
 * Request with six strings: FrActNo, PayId, Curr, TxnAmt, TxnDt and TxnNot. The amount and date
 * travel as text, so formatting is the caller's job and nothing here checks them.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticOnObsatoValidateRequest
    {
        public string FrActNo { get; set; }
        public string PayId { get; set; }
        public string Curr { get; set; }
        public string TxnAmt { get; set; }
        public string TxnDt { get; set; }
        public string TxnNot { get; set; }
    }
}
