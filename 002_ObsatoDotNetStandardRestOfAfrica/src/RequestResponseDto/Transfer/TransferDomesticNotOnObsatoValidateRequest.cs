/*
 * Request with twelve strings, including the amount, currency, note, charge option, reason, three
 * Rem fields and three SenRecInf fields.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticNotOnObsatoValidateRequest
    {
        public string Curr { get; set; }
        public string TxnAmt { get; set; }
        public string TxnNot { get; set; }
        public string ChDesc { get; set; }
        public string PayRson { get; set; }
        public string Rem1 { get; set; }
        public string Rem2 { get; set; }
        public string Rem3 { get; set; }
        public string SenRecInf { get; set; }
        public string SenRecInf1 { get; set; }
        public string SenRecInf2 { get; set; }
        /// <summary>
        /// MakeInstantPay is a string, not a bool, so it sends whatever text the caller sets, while
        /// the matching response's ShowInstantPay is a bool.
        /// </summary>
        public string MakeInstantPay { get; set; }
    }
}
