/*
 * One place entry in PoiList, with text details, a list of services, opening hours keyed by
 * string, an int Id and double coordinates.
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
   public class PointOfInterest
    {
       public string Typ { get; set; }
       public string Nam { get; set; }
       public string Add { get; set; }
       public string PhNo { get; set; }
       public string Fax { get; set; }
       public string CustHelp { get; set; }
       public string ImgFileNam { get; set; }
       /// <summary>
       /// Newtonsoft.Json fills the IEnumerable and IDictionary interfaces with List and Dictionary
       /// instances; absent keys leave them null, while Id, Lati and Longi default to 0.
       /// </summary>
       public IEnumerable<string> Serv { get; set; }
       public IDictionary<string,string> OpenHrs {get; set;}
       public int Id { get; set; }
       public double Lati { get; set; }
       public double Longi { get; set; }
    }
}
