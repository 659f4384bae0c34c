/*
 * Generate result returning ActNo, BranchCode, CustId, RegisteredMobileNumber and GeneratedQRCode
 * as strings; BranchCode here and BrnCode on the request are different keys, so the names do not
 * round-trip.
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
    public class QRCodeGenerateResponse
    {
        public string ActNo { get; set; }
        public string RegisteredMobileNumber { get; set; }
        public string BranchCode { get; set; }
        public string CustId { get; set;}
        public string GeneratedQRCode { get; set;}
    }
}
