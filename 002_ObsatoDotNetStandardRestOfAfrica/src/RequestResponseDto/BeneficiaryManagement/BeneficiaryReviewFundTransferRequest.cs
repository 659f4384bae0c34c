/*
 * Review body for a fund-transfer beneficiary. It extends BeneficiaryReviewRequest's nickname with
 * payee, account, bank, branch and IntBnk fields, all strings. Most keys here start with a capital
 * letter, such as AcctTyp and BnkNm, while payNm, cde and cnt do not. Serialized directly, the
 * keys go out exactly as written. Passed through RequestHelper.GetStringDictionary, every key
 * becomes camel case.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryReviewFundTransferRequest : BeneficiaryReviewRequest
    {
        [JsonProperty(PropertyName = "payNm")]
        public string PayNm { get; set; } // Beneficiary name

        [JsonProperty(PropertyName = "AcctTyp")]
        public string AcctTyp { get; set; } // Account type

        [JsonProperty(PropertyName = "AcctNo")]
        public string AcctNo { get; set; } // Account number

        [JsonProperty(PropertyName = "BnkAd1")]
        public string BnkAd1 { get; set; } // Bank address 1

        [JsonProperty(PropertyName = "BnkAd2")]
        public string BnkAd2 { get; set; } // Bank address 2

        [JsonProperty(PropertyName = "BnkClCd")]
        public string BnkClCd { get; set; } // Bank clearing code : Pass value in field “cd” from bank list response / one supplied from response if bank doesn’t exist

        /// <summary>
        /// The property is BnkCde, but its key is the short lowercase cde, unlike the capitalised
        /// Bnk keys around it.
        /// </summary>
        [JsonProperty(PropertyName = "cde")]
        public string BnkCde { get; set; } // Bank code

        /// <summary>
        /// The lowercase key cnt and the capitalised BnkCnt below are separate fields; setting one
        /// does not fill the other.
        /// </summary>
        [JsonProperty(PropertyName = "cnt")]
        public string Cnt { get; set; } // Bank country
        
        [JsonProperty(PropertyName ="BnkClNt")]
        public string BnkClNt { get; set; } // Bank clearing note
        
        [JsonProperty(PropertyName = "BnkCnt")]
        public string BnkCnt { get; set; }

        [JsonProperty(PropertyName = "BnkNm")]
        public string BnkNm { get; set; } // Bank name

        [JsonProperty(PropertyName = "BnkSwCd")]
        public string BnkSwCd { get; set; } // Bank Swift Code

        /// <summary>
        /// Add1, Add2 and Add3 are separate keys from BnkAd1 and BnkAd2 above; none of them is
        /// derived from another.
        /// </summary>
        [JsonProperty(PropertyName = "Add1")]
        public string Add1 { get; set; }

        /// <summary>
        /// BrnNm and BrnCde are sent alongside the bank fields. IntBrnCde further down is a
        /// separate key.
        /// </summary>
        [JsonProperty(PropertyName ="BrnNm")]
        public string BrnNm { get; set; }

        [JsonProperty(PropertyName = "BrnCde")]
        public string BrnCde { get; set; }

        [JsonProperty(PropertyName = "Add2")]
        public string Add2 { get; set; } // Bank Address 2

        [JsonProperty(PropertyName = "Add3")]
        public string Add3 { get; set; } // Bank address 3

        /// <summary>
        /// The eight IntBnk keys and IntBrnCde repeat the bank and branch keys above with an Int
        /// prefix. Their values are independent and may be left null.
        /// </summary>
        [JsonProperty(PropertyName = "IntBnkCde")]
        public string IntBnkCde { get; set; }

        [JsonProperty(PropertyName = "IntBnkCnt")]
        public string IntBnkCnt { get; set; }

        [JsonProperty(PropertyName = "IntBnkNm")]
        public string IntBnkNm { get; set; }

        [JsonProperty(PropertyName = "IntBnkClCd")]
        public string IntBnkClCd { get; set; }

        [JsonProperty(PropertyName = "IntBnkSwCd")]
        public string IntBnkSwCd { get; set; }

        [JsonProperty(PropertyName = "IntBnkClNt")]
        public string IntBnkClNt { get; set; }

        [JsonProperty(PropertyName = "IntBrnCde")]
        public string IntBrnCde { get; set; }

        [JsonProperty(PropertyName = "IntBnkAd2")]
        public string IntBnkAd2 { get; set; }

        [JsonProperty(PropertyName = "IntBnkAd1")]
        public string IntBnkAd1 { get; set; }
        
    }
}
