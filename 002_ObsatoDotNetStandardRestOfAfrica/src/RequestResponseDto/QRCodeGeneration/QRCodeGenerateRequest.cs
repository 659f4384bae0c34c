/*
 * Request with four strings, ActNo, BrnCode, TcSelected and City; TcSelected is text rather than a
 * bool, so the caller decides its exact value, and nothing here checks any field.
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
    public class QRCodeGenerateRequest
    {
        public string ActNo { get; set; }
        public string BrnCode { get; set; }
        public string TcSelected { get; set; }
        public string City { get; set; }
    }
}
