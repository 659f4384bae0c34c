/*
 * Pairs a ProxyId with a CustomerName. FavouriteDetails holds a list of these, and an absent key
 * leaves either string null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay
{
    public class ProxyIdentifierDetail
    { 
        public string ProxyId { get; set; }
        public string CustomerName { get; set; }
    }
}
