/*
 * Validate result for a code, giving merchant, currency, limit, source accounts, amount, default
 * accounts and a SaveQRFlag.
 */
using System.Net.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class QRCodeValidateResponse
    {
        public string MerchantNm { get; set; }
        public string Currency { get; set; }
        public GatewayMoney TxnLmt { get; set; }

        /// <summary>
        /// The array converter reads SrcLst, while DefaultQRAccount uses default handling;
        /// SaveQRFlag reads as false when its key is missing.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }
        public string Amount { get; set; }
        public DefaultAccount[] DefaultQRAccount { get; set; }
        public bool SaveQRFlag { get; set; }
    }
}
