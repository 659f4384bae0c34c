/*
 * One entry of RetrieveFavouritesListResponse, like FavouriteDetails but with CompanyName in place
 * of a proxy list; AccountQRDetails here resolves to the QRPay class in this namespace.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class Favourite
    {
        public string MerchantId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileNumber { get; set; }
        public AccountQRDetails AccountQRDetailsDTO { get; set; }
        public string CompanyName { get; set; }
    }
}
