/*
 * Response with one flag, MobNotRegistered; because it is a bool, a reply that omits the key
 * leaves it false, which looks the same as an explicit false.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkMobileNumberInitiateResponse 
    {
        public bool MobNotRegistered { get; set; }
    }
}
