/*
 * Save result: fields inherited from OneTimePasswordResponse plus a message and benNkNm, the same
 * two fields BeneficiaryDeleteResponse declares.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
	public class BeneficiarySaveResponse : OneTimePasswordResponse
    {
        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("benNkNm")]
        public string BenNickName { get; set; }
    }
}
