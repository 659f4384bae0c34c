/*
 * Holds a message and benNkNm. BeneficiarySaveResponse declares the same two fields but also
 * inherits OneTimePasswordResponse.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryDeleteResponse
    {
        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("benNkNm")]
        public string BenNickName { get; set; }
    }
}
