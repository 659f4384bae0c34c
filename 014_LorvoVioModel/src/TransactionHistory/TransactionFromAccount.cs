/*
 * Holds the debit account of a past transaction: its number, masked number, bank code, currency
 * and available balance. A null account in the response leaves every property unset.
 * TransactionPaymentDetails reads CurrencyCode from it to convert the exchange rate, so it is
 * populated before that conversion.
 */
using LorvoVio.Model.Internals;
using MoneyModel = Obsato.DotNetStandard.DataTypes.Money;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionFromAccount
    {
        public string Number { get; private set; }
        public string MaskedNumber { get; private set; }
        public string BankCode { get; private set; }
        public Obsato.DotNetStandard.DataTypes.CurrencyCode CurrencyCode { get; private set; }
        public MoneyModel AvailableBalance { get; private set; }

        public virtual void PopulateFromResponse(Client.RequestResponseDto.AccountShortFormTransactional fromAccount)
        {
            if (fromAccount != null)
            {
                Number = fromAccount.ActNo;
                MaskedNumber = fromAccount.MkdActNo;
                BankCode = fromAccount.BankCode;
                CurrencyCode = GatewayDataConversionsToModel.CurrencyCode(nameof(fromAccount.Curr), fromAccount.Curr);
                AvailableBalance = GatewayDataConversionsToModel.Money(nameof(fromAccount.AvlbBal), fromAccount.AvlbBal);
            }
        }
    }
}
