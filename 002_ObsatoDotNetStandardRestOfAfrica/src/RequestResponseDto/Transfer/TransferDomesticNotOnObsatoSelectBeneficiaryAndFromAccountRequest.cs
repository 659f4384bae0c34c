/*
 * Request with PayId and FrActNo strings; FrActNo matches the name on
 * TransferDomesticOnObsatoValidateRequest, though the two classes share no base type.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.DataTypes.Exceptions;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountRequest 
    {
        public string PayId { get; set; }
        public string FrActNo { get; set; }
    }
}
