/*
 * Initial data for a transfer to a non-Obsato account: source accounts, a BeneficiaryList array
 * PayLst and a GatewayMoney limit.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticNotOnObsatoInitialiseResponse
    {
        /// <summary>
        /// The array converter handles SrcLst, while PayLst uses default array handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }
        public BeneficiaryList[] PayLst { get; set; }
        public GatewayMoney TxnLmt { get; set; }
    }
}
