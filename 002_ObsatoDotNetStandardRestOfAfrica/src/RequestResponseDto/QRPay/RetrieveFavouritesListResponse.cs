/*
 * Response holding an array of Favourite items for QRPay, distinct from the ProxyPay response
 * whose elements are FavouriteDetails.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay
{
    public class RetrieveFavouritesListResponse
    {
        public Favourite[]  FavMerchantList { get; set; }
    }
}
