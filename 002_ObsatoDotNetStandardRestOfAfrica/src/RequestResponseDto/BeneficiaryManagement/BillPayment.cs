/*
 * Bill-payment part of a recipient response: a biller id, category and biller lists, reference
 * numbers, type, names, address and two mobile-number fields.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BillPayment
    {
        [JsonProperty(PropertyName = "bilId")]
        public string BilId { get; set; }

        /// <summary>
        /// The three lists stay null when their keys are absent; they are not initialised to empty.
        /// </summary>
        [JsonProperty(PropertyName = "billCatLst")]
        public List<BillerCategory>  BillCatLst { get; set; }

        [JsonProperty(PropertyName = "billLst")]
        public List<Biller>  BillLst { get; set; }

        /// <summary>
        /// ownMobNo and OwnMobNum are distinct keys that differ only in spelling and case. Both may
        /// arrive, and neither is derived from the other.
        /// </summary>
        [JsonProperty(PropertyName = "ownMobNo")]
        public string OwnMobNo { get; set; }

        [JsonProperty(PropertyName = "BilTyp")]
        public string BilTyp { get; set; }

        [JsonProperty(PropertyName = "BilNm")]
        public string BilNm { get; set; }

        [JsonProperty(PropertyName = "refNoLst")]
        public List<ReferenceNumber>  RefNoLst { get; set; }

        [JsonProperty(PropertyName = "BenNm")]
        public string BenNm { get; set; }

        [JsonProperty(PropertyName = "addr")]
        public string Addr { get; set; }

        [JsonProperty(PropertyName = "OwnMobNum")]
        public string OwnMobNum { get; set; }
    }
}
