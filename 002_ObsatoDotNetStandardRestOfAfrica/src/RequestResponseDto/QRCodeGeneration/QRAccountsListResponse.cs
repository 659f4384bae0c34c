/*
 * Response with FullName, RefNo, BannerContent and ActQRList, an array of QRAccountItemResponse;
 * an empty array and a missing key differ, the second leaving ActQRList null.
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
    public class QRAccountsListResponse
    {
        public string FullName { get; set; }
        public string RefNo { get; set; }
        public string BannerContent { get; set; }
        public QRAccountItemResponse[] ActQRList { get; set; }
    }
}
