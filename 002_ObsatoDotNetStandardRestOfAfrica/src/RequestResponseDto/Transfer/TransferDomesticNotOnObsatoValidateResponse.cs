/*
 * Validate result giving PayInfo, the debit account, a TxnRefNo for the execute request, a charge
 * message, an equivalent amount and FxRate.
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
    public class TransferDomesticNotOnObsatoValidateResponse
    {
        public PayInfo PayInfo { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm FrmAct { get; set; }
        /// <summary>
        /// TxnRefNo matches the name on TransferDomesticNotOnObsatoExecuteRequest, so the value
        /// passes across unchanged; FxRate stays a string.
        /// </summary>
        public string TxnRefNo { get; set; }
        public string ChrgMsg { get; set; }
        public GatewayMoney EqAmt { get; set; }
        public string FxRate { get; set; }
    }
}
