/*
 * One element of TxnLimitList, pairing TxnId and TxnNm with two GatewayMoney values, DailyMax and
 * MaxTxn; nothing here checks how the two amounts relate.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation
{
    public class TransactionLimitDetail
    {
        public string TxnId { get; set; }
        public string TxnNm { get; set; }
        public GatewayMoney DailyMax { get; set; }
        public GatewayMoney MaxTxn { get; set; }
    }
}
