/*
 * Recipient detail shared by the add and review responses. It holds a BillPayment part and a
 * FundTransfer part, along with txnRefNo (the key BeneficiarySaveRequest also carries), the pay
 * type as a TypeValue, payId, stat and nickname.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class RecipientDetailResponse
    {
        /// <summary>
        /// Both parts are plain nullable properties, so either, both or neither may be filled,
        /// depending on the JSON.
        /// </summary>
        [JsonProperty("bpJsonMod")]
        public BillPayment BpJsonMod { get; set; }

        [JsonProperty("ftJsonMod")]
        public FundTransfer FtJsonMod { get; set; }

        [JsonProperty("txnRefNo")]
        public string TxnRefNo { get; set; }

        [JsonProperty("payTyp")]
        public TypeValue PayTyp { get; set; }

        [JsonProperty("payId")]
        public string PayId { get; set; }

        [JsonProperty("stat")]
        public string Stat { get; set; }

        [JsonProperty("nkNm")]
        public string NkNm { get; set; }
    }
}
