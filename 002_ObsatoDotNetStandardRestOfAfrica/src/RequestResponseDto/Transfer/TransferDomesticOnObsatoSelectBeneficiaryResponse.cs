/*
 * Response with currency, beneficiary account and name strings, a Currency array and PayInfo;
 * CurrLst uses Currency, not the GatewayCurrency type of the not-on-Obsato response.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticOnObsatoSelectBeneficiaryResponse
    {
        public string Curr { get; set; }
        public string BeneAcct { get; set; }
        public string BeneName { get; set; }
        public Currency[] CurrLst { get; set; }
        public PayInfo PayInfo { get; set; }
    }
}
