/*
 * Response with ImgUrlPrefix and a List of PointOfInterest entries; an empty list and a missing
 * key differ, the first giving a List with no items and the second null.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest
{
    public class PointOfInterestResponse
    {
        public string ImgUrlPrefix { get; set; }
        public List<PointOfInterest> PoiList { get; set; }
    }
}
