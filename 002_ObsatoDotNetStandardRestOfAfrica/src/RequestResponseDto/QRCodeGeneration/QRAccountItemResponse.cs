/*
 * One element of ActQRList with five strings; QRRegistrationFlag is text rather than a bool, so
 * callers compare its string value instead of testing a boolean, and a missing key leaves it null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRCodeGeneration
{
    public class QRAccountItemResponse
    {
        public string Desc { get; set; }
        public string QRAccountNumber { get; set; }
        public string QRBranchCode { get; set; }
        public string QRCode { get; set; }
        public string QRRegistrationFlag { get; set; }
    }
}
