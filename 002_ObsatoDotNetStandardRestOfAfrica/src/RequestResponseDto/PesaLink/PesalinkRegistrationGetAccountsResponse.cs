/*
 * Response listing source accounts plus TxnTyp, shaped like the initiate response but without a
 * bank list.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
   public class PesalinkRegistrationGetAccountsResponse
    { 
        /// <summary>
        /// SrcLst is handled by the named converter rather than default array handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }
        public string TxnTyp { get; set; }
    }
}
