/*
 * Holds twenty recipient strings covering names, address, RecipientPAN, issuer, card type and
 * code, expiry, merchant category and currency codes, lookup details, convenience fee values, the
 * tip indicator and the point of initiation.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class ResolveAliases
    {
        public string RecipientName { get; set; }

        public string RecipientNameLocal { get; set; }

        public string Country { get; set; }

        public string City { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string PostalCode { get; set; }

        public string RecipientPAN { get; set; }

        public string IssuerName { get; set; }

        public string CardIssuerCountryCode { get; set; }

        public string CardType { get; set; }

        public string CardTypeCode { get; set; }

        public string ExpiryDate { get; set; }

        public string MerchantCategoryCode { get; set; }

        public string TransactionCurrencyCode { get; set; }

        /// <summary>
        /// AccountLookupDetails is a single string, not a nested object.
        /// </summary>
        public string AccountLookupDetails { get; set; }

        /// <summary>
        /// Percentage and amount are separate strings; no code here computes one from the other or
        /// from a transaction amount.
        /// </summary>
        public string ConvenienceFeePercentage { get; set; }

        public string ConvenienceFeeAmount { get; set; }

        public string TipConvenienceFeeIndicator { get; set; }

        public string PointOfInitiation { get; set; }
    }
}
