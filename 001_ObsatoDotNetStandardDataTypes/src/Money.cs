/*
 * Holds a fixed currency and amount. FormattedAmount is worked out once, at construction, with the
 * current culture and no symbol, so it keeps that culture's format.
 */
namespace Obsato.DotNetStandard.DataTypes
{
    public class Money
    {
        public CurrencyCode Code { get; }
        public decimal Amount { get; }
        public string FormattedAmount { get; }

        public Money(CurrencyCode code, decimal amount)
        {
            Code = code;
            Amount = amount;
            FormattedAmount = CultureAwareFormatter.FormatCurrencyWithoutSymbol(code, amount);
        }
    }
}
