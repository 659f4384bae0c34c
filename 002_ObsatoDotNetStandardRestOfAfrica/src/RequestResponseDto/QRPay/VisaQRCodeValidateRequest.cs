/*
 * Extends QRCodeValidateRequest with BusinessApplicationId, Alias and BenName, so serializing it
 * sends Qr, IsQrScanned and TerminalId as well as these three.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class VisaQRCodeValidateRequest : QRCodeValidateRequest
    {
        public string BusinessApplicationId { get; set; }
        public string Alias { get; set; }
        public string BenName { get; set; }
    }
}
