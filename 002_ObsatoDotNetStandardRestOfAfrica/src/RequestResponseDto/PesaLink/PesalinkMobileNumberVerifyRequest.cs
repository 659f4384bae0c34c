/*
 * Request with one string, PhNo, sent exactly as set; nothing in this type checks its format or
 * length, so any normalising is left to the caller.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkMobileNumberVerifyRequest
    {
        public string PhNo {get;set;} 
    }
}
