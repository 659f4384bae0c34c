/*
 * Execute result extending OneTimePasswordResponse, so that base type's members deserialize from
 * the same JSON object as these five.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkTransactionExecuteResponse : OneTimePasswordResponse
    {
       public string TxnMsg { get; set; } 
       public string TxnDtTm { get; set; }
       public string TxnTyp { get; set; }
       /// <summary>
       /// TxnAmt is a GatewayMoney object while TxnDtTm is a plain string, so no date parsing
       /// happens here; Pay holds one PayReason.
       /// </summary>
       public GatewayMoney TxnAmt { get; set; }
       public PayReason Pay { get; set; }
    }
}
