/*
 * Beneficiary list page: categories as TypeValue key-label pairs and beneficiaries as
 * RecipientDetails. Both arrays stay null when their keys are missing.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryListResponse
    {
        [JsonProperty(PropertyName = "catLst")]
        public TypeValue[] CatLst { get; set; }

        [JsonProperty(PropertyName = "bnfLst")]
        public RecipientDetails[] BnfLst { get; set; }
    }
}
