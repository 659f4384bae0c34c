/*
 * Figures for a loan top-up. Balance, loan, instalment, interest, cost, fee and amt values are
 * GatewayMoney. Payment count, rates, employer, status, message and terms are strings.
 * LoanTopupValidateResponse inherits every field unchanged, so validation returns this same shape.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class LoanTopupCalculationDetail
    {
        [JsonProperty("currBal")]
        public GatewayMoney CurrBal { get; set; }

        [JsonProperty("newLnAmt")]
        public GatewayMoney NewLnAmt { get; set; }

        [JsonProperty("newLnInstAmt")]
        public GatewayMoney NewLnInstAmt { get; set; }

        [JsonProperty("ttlInt")]
        public GatewayMoney TtlInt { get; set; }

        [JsonProperty("ttlCostOfCre")]
        public GatewayMoney TtlCostOfCre { get; set; }

        [JsonProperty("insuranceFee")]
        public GatewayMoney InsuranceFee { get; set; }

        [JsonProperty("negotiationFee")]
        public GatewayMoney NegotiationFee { get; set; }

        /// <summary>
        /// NoOfPmts is text, so it must be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("noOfPmts")]
        public string NoOfPmts { get; set; }

        [JsonProperty("intRate")]
        public string IntRate { get; set; }

        [JsonProperty("employerNm")]
        public string EmployerNm { get; set; }

        [JsonProperty("apr")]
        public string Apr { get; set; }

        [JsonProperty("applnStatus")]
        public string ApplnStatus { get; set; }

        /// <summary>
        /// The C# name DisplayMessage maps to dispMsg, as it does in LoanTopupOfferDetail.
        /// </summary>
        [JsonProperty("dispMsg")]
        public string DisplayMessage { get; set; }

        [JsonProperty("lnTnC")]
        public string LnTnC { get; set; }

        [JsonProperty("intRtHlpTxt")]
        public string IntRtHlpTxt { get; set; }

        [JsonProperty("amt")]
        public GatewayMoney Amt { get; set; }
    }
}
