/*
 * Details of one credit-card application for display: product, status, card limit, card type,
 * repayment, account, delivery, rate and message fields. Only the card limit is GatewayMoney; the
 * repayment amount stays a string, so the two amounts need different handling.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardApplicationViewDetailResponse
    {
        [JsonProperty("prdCde")]
        public string PrdCde { get; set; }

        [JsonProperty("prdNm")]
        public string PrdNm { get; set; }

        [JsonProperty("imgURL")]
        public string ImgURL { get; set; }

        [JsonProperty("applnStatus")]
        public string ApplnStatus { get; set; }

        [JsonProperty("crdLmtAmt")]
        public GatewayMoney CrdLmtAmt { get; set; }

        [JsonProperty("crdTyp")]
        public string CrdTyp { get; set; }

        /// <summary>
        /// Unlike CrdLmtAmt, this amount is text and must be parsed before any calculation.
        /// </summary>
        [JsonProperty("mthlyRepayAmt")]
        public string MthlyRepayAmt { get; set; }

        /// <summary>
        /// Both mkdActNo and actNo are mapped as separate strings; neither is derived from the
        /// other.
        /// </summary>
        [JsonProperty("mkdActNo")]
        public string MkdActNo { get; set; }

        [JsonProperty("actNo")]
        public string ActNo { get; set; }

        /// <summary>
        /// The key here is all lowercase, debitdt, unlike debitDt in
        /// CreditCardApplicationExecuteRequest.
        /// </summary>
        [JsonProperty("debitdt")]
        public string Debitdt { get; set; }

        [JsonProperty("crdDelv")]
        public string CrdDelv { get; set; }

        [JsonProperty("crdShld")]
        public string CrdShld { get; set; }

        [JsonProperty("intRate")]
        public string IntRate { get; set; }

        [JsonProperty("dispMsg")]
        public string DispMsg { get; set; }
    }
}
