/*
 * One favourite merchant entry in RetrieveFavouriteListResponse, combining name and mobile strings
 * with nested QR details and a List of ProxyIdentifierDetail.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class FavouriteDetails
    {
        public string MerchantId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// AccountQRDetails resolves to the ProxyPay class of that name, since this file sits in
        /// that namespace.
        /// </summary>
        public AccountQRDetails AccountQRDetailsDTO { get; set; }
        public List<ProxyIdentifierDetail> ProxyList { get; set; }
    }
}
