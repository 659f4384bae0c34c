/*
 * Deepest of the purpose account types: it inherits PurposeAccountDetailLongForm and
 * PurposeAccountLongForm and adds CasaAccountTransactionList, a TransactionActivityItem array that
 * is null when absent.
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
    public class PurposeAccountDetailResponse : PurposeAccountDetailLongForm
    {
        public TransactionActivityItem[] CasaAccountTransactionList { get; set; }
    }
}
