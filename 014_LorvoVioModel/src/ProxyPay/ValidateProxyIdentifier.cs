/*
 * Holds what the gateway's validation reply says about a pending ProxyPay payment: payee name,
 * amount and currency, narration, alias and paying account. PopulateFromResponse converts the
 * currency and amount and copies the other fields as text. TransactionDate and DestinationBankCode
 * have public setters, so callers can change them after population.
 */
using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.ProxyPay
{
    public class ValidateProxyIdentifier
    {
        public CurrencyCode CurrencyCode { get; private set; }
        public string RecipientName { get; private set; }
        public Money Amount { get; private set; }
        public string Narration { get; private set; }
        public string RecipientAccountInformation { get; private set; }
        public string ProxyIdentifier { get; private set; }
        public string AccountDescription { get; private set; }
        public string AccountNumber { get; private set; }
        public string TransactionDate { get; set; }
        public string DestinationBankCode { get; set; }

        public void PopulateFromResponse(ValidateResponse response)
        {
            // The first argument names the field for the conversion helper. A null response throws
            // here, before the null-conditional read of Amount is reached.
            CurrencyCode = GatewayDataConversionsToModel.CurrencyCode("Currency", response.Currency);
            RecipientName = response.MerchantNm;
            // The amount string is parsed with the invariant culture and throws on a null or
            // malformed value; the currency is converted first so the Money carries it.
            Amount = new Money(CurrencyCode, decimal.Parse(response?.Amount, CultureInfo.InvariantCulture));
            Narration = response.Narration;
            RecipientAccountInformation = response.MerchantAcctInfo;
            ProxyIdentifier = response.TerminalId;
            AccountDescription = response.CustAcctDesc;
            AccountNumber = response.CustAcctnumber;
            TransactionDate = response.TxnDate;
            DestinationBankCode = response.DestBankCode;
        }
    }
}
