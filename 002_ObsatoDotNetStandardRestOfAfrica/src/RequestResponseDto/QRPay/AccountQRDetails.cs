/*
 * QRPay version of the account QR shape with three strings; it is a distinct type from the
 * ProxyPay class of the same name, so values are copied between them by hand.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class AccountQRDetails
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string Qrcode { get; set; }
    }
}
