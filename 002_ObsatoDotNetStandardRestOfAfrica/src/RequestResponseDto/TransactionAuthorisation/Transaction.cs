/*
 * One entry in TxLst of the authorisation list response, also used as the PaymentModel type in the
 * history details.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class Transaction
    {
        public string TxNum { get; set; }
        public string BenNm { get; set; }
        public string TxDt { get; set; }
        public string TxnType { get; set; }
        public string AccNo { get; set; }
        public GatewayMoney TxnAmt { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// ApprNeeded and ApprDone are ints, so absent keys read as 0; for example, a reply with
        /// ApprNeeded 2 and no ApprDone gives 2 and 0.
        /// </summary>
        public int ApprNeeded { get; set; }
        public int ApprDone { get; set; }
        public string Note { get; set; }
    }
}
