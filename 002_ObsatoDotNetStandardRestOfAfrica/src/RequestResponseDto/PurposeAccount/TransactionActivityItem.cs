/*
 * One entry of CasaAccountTransactionList with date and id strings, a GatewayMoney amount and a
 * DebitAccount; TransactionDate stays text, so ordering entries by date needs parsing by the
 * caller.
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
    public class TransactionActivityItem
    {
        public string TransactionDate { get; set; }
        public string TransactionId { get; set; }
        public GatewayMoney TransactionAmount { get; set; }
        public DebitAccount TransactionAccount { get; set; }
    }
}
