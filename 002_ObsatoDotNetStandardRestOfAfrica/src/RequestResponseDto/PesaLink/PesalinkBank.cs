/*
 * Holds three strings for one element of the BnkLst lists in the PesaLink initiate and
 * mobile-number verify responses; a key missing from the JSON leaves its property null.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink
{
    public class PesalinkBank
    {
        public string BnkNam { get; set; }
        public string BnkCde { get; set; }
        public string SortCde { get; set; }
    }
}
