/*
 * Loan account view. It combines AccountLongFormLoan details, nine GatewayMoney amounts, dates,
 * rates and frequencies kept as strings, and two nested top-up objects. Because dates and rates
 * arrive unparsed, any date comparison or rate arithmetic needs parsing by the caller.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class LoanDetailResponse
    {
        [JsonProperty("actDetls")]
        public AccountLongFormLoan ActDetls { get; set; }

        [JsonProperty("sanLnAmt")]
        public GatewayMoney SanLnAmt { get; set; }

        /// <summary>
        /// The C# name DisLnAmt differs from its key dsbsdLnAmt.
        /// </summary>
        [JsonProperty("dsbsdLnAmt")]
        public GatewayMoney DisLnAmt { get; set; }

        [JsonProperty("priBal")]
        public GatewayMoney PriBal { get; set; }

        [JsonProperty("outStLnAmt")]
        public GatewayMoney OutStLnAmt { get; set; }

        [JsonProperty("penltyAmt")]
        public GatewayMoney PenltyAmt { get; set; }

        [JsonProperty("advAmt")]
        public GatewayMoney AdvAmt { get; set; }

        [JsonProperty("serChrFee")]
        public GatewayMoney SerChrFee { get; set; }

        [JsonProperty("instArrs")]
        public GatewayMoney InstArrs { get; set; }

        /// <summary>
        /// NextInstDueAmt maps to nxtInstDueAmt, while the matching date below keeps the short name
        /// NxtInstDueDt.
        /// </summary>
        [JsonProperty("nxtInstDueAmt")]
        public GatewayMoney NextInstDueAmt { get; set; }

        [JsonProperty("startDt")]
        public string StartDt { get; set; }

        [JsonProperty("endDt")]
        public string EndDt { get; set; }

        [JsonProperty("intRates")]
        public string IntRates { get; set; }

        [JsonProperty("penIntRates")]
        public string PenIntRates { get; set; }

        [JsonProperty("priPayFreq")]
        public string PriPayFreq { get; set; }

        [JsonProperty("intPayFreq")]
        public string IntPayFreq { get; set; }

        [JsonProperty("lastDisDt")]
        public string LastDisDt { get; set; }

        [JsonProperty("nxtInstDueDt")]
        public string NxtInstDueDt { get; set; }

        [JsonProperty("firstInstDt")]
        public string FirstInstDt { get; set; }

        /// <summary>
        /// OfferDtls holds a LoanTopupOfferDetail and ViewLoanDtls a LoanTopupCalculationDetail.
        /// Either is null when its key is missing.
        /// </summary>
        [JsonProperty("offerDtls")]
        public LoanTopupOfferDetail OfferDtls { get; set; }

        [JsonProperty("viewLoanDtls")]
        public LoanTopupCalculationDetail ViewLoanDtls { get; set; }
    }
}
