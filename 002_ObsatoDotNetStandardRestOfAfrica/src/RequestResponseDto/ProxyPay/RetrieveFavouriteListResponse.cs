/*
 * Response holding an array of FavouriteDetails; the QRPay namespace has a similar
 * RetrieveFavouritesListResponse whose elements are Favourite, a different type.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class RetrieveFavouriteListResponse
    {
        public FavouriteDetails[] FavMerchantList { get; set; }
    }
}
