/*
 * Account number, branch code and QR code strings for the ProxyPay namespace; QRPay declares its
 * own class with the same name and shape, and the two are not interchangeable.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class AccountQRDetails
    {
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public  string Qrcode { get; set; }
    }
}
