/*
 * Validate result with the debit account, beneficiary details, a TxnRefNo for the execute request,
 * a charge message, and amount and fee as GatewayMoney.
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
    public class PesalinkTransactionValidateResponse 
    {
       /// <summary>
       /// ActNo is an AccountLongForm object, not a string, and is read by the single-account
       /// converter rather than the array converter used on SrcLst lists elsewhere.
       /// </summary>
       [JsonConverter(typeof(AccountLongFormCustomConverter))]
       public AccountLongForm ActNo { get; set; }
       public string BenAccPhNo { get; set; }
       public string TxnRefNo { get; set; }
       public string ChrgMsg { get; set; }
       public string BenNm { get; set; }
       public string PayReason { get; set; }
       public string BenBnkNm { get; set; }
       public GatewayMoney Amt { get; set; }
       public GatewayMoney Fee { get; set; }
    }
}
