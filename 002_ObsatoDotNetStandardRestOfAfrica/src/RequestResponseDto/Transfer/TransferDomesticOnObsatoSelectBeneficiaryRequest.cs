/*
 * Request with one PayId string; the not-on-Obsato variant adds FrActNo alongside it.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticOnObsatoSelectBeneficiaryRequest 
    {
        public string PayId { get; set; }
    }
}
