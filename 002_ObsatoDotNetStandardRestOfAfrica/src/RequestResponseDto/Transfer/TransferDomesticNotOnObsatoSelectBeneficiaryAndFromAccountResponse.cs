/*
 * Response after picking a beneficiary and source account, with PayInfo, a limit, GatewayCurrency
 * options, charges, reasons, sender-receiver texts and instant-pay settings.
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
    public class TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountResponse
    {
        public PayInfo PayInfo { get; set; }
        public GatewayMoney TxnLmt { get; set; }
        /// <summary>
        /// CurrLst here is GatewayCurrency, whereas the on-Obsato response and PaymentModel use
        /// Currency, so the lists are of different types.
        /// </summary>
        public GatewayCurrency[] CurrLst { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm FrmAct { get; set; }
        public ChargeDescription[] ChrgesDesc { get; set; }
        public PayReason[] PayRsonDtls { get; set; }
        public SenderReceiverDescription[] SendRecLst { get; set; }
        /// <summary>
        /// ShowInstantPay is a bool that stays false when absent, while InstantPayTxnLmt and Fees
        /// remain strings.
        /// </summary>
        public bool ShowInstantPay { get; set; }
        public string InstantPayTxnLmt { get; set; }
        public string Fees { get; set; }
    }
}
