using System.Linq;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels;

namespace LorvoVio.ViewModel.ViewModels
{
    /// <summary>
    /// A card as the card lists show it: holder, masked number, expiry, status and scheme.
    /// </summary>
    public abstract class ListItemBankCard
    {
        public string CardHolder { get; }
        public string MaskedCardNumber { get; }
        public string Expiry { get; }
        public string LocalizedStatus { get; }
        public CardStatus CardStatus { get; }
        public BankCardBrand BankCardBrand { get; }

        protected ListItemBankCard(BankCard bankCard)
        {
            CardHolder = bankCard.HolderName;
            MaskedCardNumber = bankCard.MaskedCardNumber;
            Expiry = bankCard.ExpiryDate;
            LocalizedStatus = bankCard.LocalizedStatus;
            CardStatus = ToCardStatus(bankCard.Status);
            BankCardBrand = ToBankCardBrand(bankCard);
        }

        internal static CardStatus ToCardStatus(BankCardStatus status)
        {
            switch (status)
            {
                case BankCardStatus.Active:
                    return CardStatus.Active;
                case BankCardStatus.Inactive:
                    return CardStatus.Inactive;
                case BankCardStatus.Cancelled:
                    return CardStatus.Cancelled;
                default:
                    return CardStatus.Unknown;
            }
        }

        /// <summary>
        /// The scheme follows from the card number's leading digits, read from the masked number
        /// when it keeps them (a debit card's Number is its account's), else from the full number:
        /// 4 is Visa; 51 to 55 and 2221 to 2720 are Mastercard; anything else is unknown.
        /// </summary>
        internal static BankCardBrand ToBankCardBrand(BankCard bankCard)
        {
            var number = new[] { bankCard.MaskedCardNumber, bankCard.Number }
                .Select(candidate => candidate?.Replace(" ", string.Empty))
                .FirstOrDefault(candidate => !string.IsNullOrEmpty(candidate) && char.IsDigit(candidate[0]));
            if (number == null)
            {
                return BankCardBrand.Unknown;
            }

            if (number.StartsWith("4"))
            {
                return BankCardBrand.Visa;
            }

            if (number.Length >= 4 && int.TryParse(number.Substring(0, 4), out int prefix)
                && ((prefix >= 5100 && prefix <= 5599) || (prefix >= 2221 && prefix <= 2720)))
            {
                return BankCardBrand.Mastercard;
            }

            return BankCardBrand.Unknown;
        }
    }
}
