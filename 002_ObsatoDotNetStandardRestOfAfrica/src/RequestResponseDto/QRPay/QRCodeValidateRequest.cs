/*
 * Request with Qr text, an IsQrScanned flag and TerminalId; VisaQRCodeValidateRequest derives from
 * it, and IsQrScanned is sent as false unless set.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class QRCodeValidateRequest
   {
        public string Qr { get; set; }
        public bool IsQrScanned { get; set; }
        public string TerminalId { get; set; }
   }
}
