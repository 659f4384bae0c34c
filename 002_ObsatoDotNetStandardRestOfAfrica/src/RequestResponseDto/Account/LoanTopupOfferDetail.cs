/*
 * Top-up offer data: a prequalified amount as GatewayMoney, term bounds and payment count as
 * strings, a bool CustInitd, message and terms text, and an account list read through
 * AccountLongFormCustomConverterArray.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class LoanTopupOfferDetail
    {
        [JsonProperty("preQualifiedAmt")]
        public GatewayMoney PreQualifiedAmt { get; set; }

        [JsonProperty("offerSubmitted")]
        public string OfferSubmitted { get; set; }

        /// <summary>
        /// MinTerm and MaxTerm are strings, so any range check needs parsing first.
        /// </summary>
        [JsonProperty("minTerm")]
        public string MinTerm { get; set; }

        [JsonProperty("maxTerm")]
        public string MaxTerm { get; set; }

        /// <summary>
        /// This is the only bool in the class. A missing key leaves it false, so an absent key
        /// cannot be told apart from false.
        /// </summary>
        [JsonProperty("custInitd")]
        public bool CustInitd { get; set; }

        [JsonProperty("dispMsg")]
        public string DisplayMessage { get; set; }

        [JsonProperty("noOfPmts")]
        public string NoOfPmts { get; set; }

        [JsonProperty("lnTnC")]
        public string LoanTnC { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        [JsonProperty("acctList")]
        public AccountLongForm[] AcctList { get; set; }
    }
}
