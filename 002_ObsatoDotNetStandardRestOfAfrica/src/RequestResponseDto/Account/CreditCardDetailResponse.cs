/*
 * Full credit-card view: account details as AccountLongFormCCD, one primary CreditCardDetails, two
 * further CreditCardDetails arrays, reward points and limit-increase data.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardDetailResponse
    {
        [JsonProperty("actDetls")]
        public AccountLongFormCCD ActDetls { get; set; }

        /// <summary>
        /// The C# names use Detls, while their JSON keys use Dtls.
        /// </summary>
        [JsonProperty("prmryCrdDtls")]
        public CreditCardDetails PriCrdDetls { get; set; }

        [JsonProperty("suplCrdDtls")]
        public CreditCardDetails[] SuplCrdDetls { get; set; }

        [JsonProperty("replCrdDtls")]
        public CreditCardDetails[] ReplCrdDetls { get; set; }

        /// <summary>
        /// The property is spelled RewradPts as shown; serialization uses the key rewdPts.
        /// </summary>
        [JsonProperty("rewdPts")]
        public RewardPoints RewradPts { get; set; }

        [JsonProperty("limitInc")]
        public LimitIncreaseDetails LimitIncreaseDetls { get; set; }
    }
}
