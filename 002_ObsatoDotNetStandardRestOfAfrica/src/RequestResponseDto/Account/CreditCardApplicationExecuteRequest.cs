/*
 * Body submitted to execute a credit-card application. It carries amount, currency, flags,
 * account, branch and bank codes, repayment values and offer fields, together with one optional
 * attached file. Every field is a string, so flags, amounts and the file size all travel as text.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Api;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardApplicationExecuteRequest
    {
        [JsonProperty(PropertyName = "amt")]
        public string Amt { get; set; }

        [JsonProperty(PropertyName = "curr")]
        public string Curr { get; set; } // ZAR

        [JsonProperty(PropertyName = "crdProtnFlg")]
        public string CrdProtnFlg { get; set; }

        /// <summary>
        /// The C# name DebitDtVal differs from its JSON key debitDt.
        /// CreditCardApplicationViewDetailResponse uses the all-lowercase key debitdt, so the two
        /// cannot be swapped for each other.
        /// </summary>
        [JsonProperty(PropertyName = "debitDt")]
        public string DebitDtVal { get; set; }

        [JsonProperty(PropertyName = "isMrPreQ")]
        public string IsMrPreQ { get; set; }

        [JsonProperty(PropertyName = "destAcct")]
        public string DestAcct { get; set; }

        [JsonProperty(PropertyName = "domicileBrCde")]
        public string DomicileBrCde { get; set; }

        /// <summary>
        /// The property is spelled DelvOptn, while its key is dlvOptn.
        /// </summary>
        [JsonProperty(PropertyName = "dlvOptn")]
        public string DelvOptn { get; set; }

        [JsonProperty(PropertyName = "bnkCde")]
        public string BnkCde { get; set; }

        [JsonProperty(PropertyName = "brnCde")]
        public string BrnCde { get; set; }

        [JsonProperty(PropertyName = "repayOptionFlg")]
        public string RepayOptionFlg { get; set; }

        [JsonProperty(PropertyName = "repayOptionVal")]
        public string RepayOptionVal { get; set; }

        /// <summary>
        /// FileData is a string, so any file bytes must be encoded to text before being set.
        /// FileContentType, FileName and FileSize describe the same file.
        /// </summary>
        [JsonProperty(PropertyName = "fileData")]
        public string FileData { get; set; }

        [JsonProperty(PropertyName = "fileContentType")]
        public string FileContentType { get; set; }

        [JsonProperty(PropertyName = "fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// The size is carried as text rather than as a number.
        /// </summary>
        [JsonProperty(PropertyName = "fileSize")]
        public string FileSize { get; set; }

        [JsonProperty(PropertyName = "ccOfferFlg")]
        public string CcOfferFlg { get; set; }

    }
}
