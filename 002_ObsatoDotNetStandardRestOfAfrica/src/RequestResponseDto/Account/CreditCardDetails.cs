/*
 * One card's data: numbers, holder, type, status, expiry and an activity list. Several C# names
 * differ from their keys: crdStCde maps to StatusCd, crdStDesc to StatusNm and crdExprDt to
 * Expiry. These match DebitCardDetails' names, so both card kinds expose StatusCd, StatusNm and
 * Expiry.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardDetails
    {
        [JsonProperty("crdNo")]
        public string CrdNo { get; set; }

        [JsonProperty("crdHlds")]
        public string CrdHlds { get; set; }

        [JsonProperty("mkdCrdNo")]
        public string MkdCrdNo { get; set; }

        [JsonProperty("crdTyp")]
        public string CrdTyp { get; set; }

        [JsonProperty("dispNoHistFnd")]
        public string DispNoHistFnd { get; set; }

        [JsonProperty("crdStCde")]
        public string StatusCd { get; set; }

        [JsonProperty("crdStDesc")]
        public string StatusNm { get; set; }

        [JsonProperty("crdExprDt")]
        public string Expiry { get; set; }

        /// <summary>
        /// Entries use ActivityItemCreditCard, not ActivityItem, and CreditCardStatements inherits
        /// this list.
        /// </summary>
        [JsonProperty("actActvLst")]
        public ActivityItemCreditCard[] ActActvLst { get; set; }
    }
}
