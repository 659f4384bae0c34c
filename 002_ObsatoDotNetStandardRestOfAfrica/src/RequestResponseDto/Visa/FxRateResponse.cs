/*
 * Returns currency codes, effective, source, target and conversion rates, amounts with and without
 * markup, settlement values, a nested RetreiveChargeDetails and a TariffUrl. Every amount and rate
 * is a string, so any arithmetic needs parsing first.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class FxRateResponse
    {
        public string SourceCurrencyCode { get; set; }

        public string TargetCurrencyCode { get; set; }

        public string EffectiveFXRate { get; set; }

        public string OperatorTypeCode { get; set; }

        public string ExchangeRateFormat { get; set; }

        /// <summary>
        /// SettlementDate is the only int scalar here, so it reads 0 when absent.
        /// </summary>
        public int SettlementDate { get; set; }

        public string SourceRate { get; set; }

        public string TargetRatePackage { get; set; }

        public string TargetRate { get; set; }

        public string SourceAmountWithoutMarkup { get; set; }

        /// <summary>
        /// SourceAmountWithoutMarkup, SourceAmountWithMarkup and SourceAmount are separate fields;
        /// nothing here derives one from another.
        /// </summary>
        public string SourceAmountWithMarkup { get; set; }

        public string SourceAmount { get; set; }

        public string ConversionRate { get; set; }

        public string DestinationAmount { get; set; }

        public string MarkupRateApplied { get; set; }

        public string RateProductCode { get; set; }

        public string FxRateReturn { get; set; }

        public string SettlementAmount { get; set; }

        public RetreiveChargeDetails RetreiveChargeDetails { get; set; }

        public string TariffUrl { get; set; }
    }
}
