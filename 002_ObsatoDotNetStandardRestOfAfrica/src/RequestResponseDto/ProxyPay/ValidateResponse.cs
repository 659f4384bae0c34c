/*
 * Response to the ProxyPay validate call, combining customer name fields, source accounts, a
 * GatewayMoney limit, merchant and terminal details and default QR accounts.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ValidateResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileNumber { get; set; }
        public string Salutation { get; set; }

        /// <summary>
        /// SrcLst goes through the AccountLongForm array converter, while DefaultQRAccount below is
        /// a plain DefaultAccount array with default handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }
        public GatewayMoney TxnLmt { get; set; }
        public string Currency { get; set; }
        public string MerchantNm { get; set; }
        /// <summary>
        /// Amount is a string while TxnLmt is GatewayMoney, so comparing the two needs the caller
        /// to parse Amount first.
        /// </summary>
        public string Amount { get; set; }
        public DefaultAccount[] DefaultQRAccount { get; set; }
        public string Narration { get; set; }
        public string MerchantAcctNo { get; set; }
        public string MerchantAcctInfo { get; set; }
        /// <summary>
        /// TerminalId has the same name as on ValidateBaseRequest, so the value can be sent back on
        /// a later request without renaming.
        /// </summary>
        public string TerminalId { get; set; }
        public string CustAcctDesc { get; set; }
        public string CustAcctnumber { get; set; }
        public string TxnDate { get; set; }
        public string DestBankCode { get; set; }
    }
}
