/*
 * One history row with TxNum, BenNm, TxDt, Status and TxType strings; it repeats five of
 * Transaction's names but is a separate type with no amount or approval counts.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class TransactionList
    {
        public string TxNum { get; set; }
        public string BenNm { get; set; }
        public string TxDt { get; set; }
        public string Status { get; set; }
        public string TxType { get; set; }
    }
}
