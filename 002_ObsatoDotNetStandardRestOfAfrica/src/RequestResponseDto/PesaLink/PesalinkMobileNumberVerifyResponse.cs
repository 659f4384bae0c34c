/*
 * Response pairing BenNam with BnkLst, a List of the same PesalinkBank entries the initiate
 * response uses; a missing list deserializes as null rather than empty, so callers check before
 * iterating.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkMobileNumberVerifyResponse 
    {
        public string BenNam { get; set; }
        public List<PesalinkBank> BnkLst { get; set; }
    }
}
