using System;
using LorvoVio.ViewModel.Shared.ViewModels;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Carries one debit card through its screens, with the action the customer chose from the
    /// card's menu.
    /// </summary>
    public class ParameterDebitCard
    {
        public Model.DebitCard.DebitCard DebitCard { get; }

        /// <summary>
        /// The screen the card was chosen on, which the card's flow returns to when it ends.
        /// </summary>
        public Type ReturnViewModelType { get; set; }

        /// <summary>
        /// Set when the customer picks an action from the card's menu.
        /// </summary>
        public DebitCardNavigationItem DebitCardMenuItem { get; set; }

        /// <summary>
        /// What the bank says about the chosen action before it is confirmed.
        /// </summary>
        public string PageHeader { get; set; }

        /// <summary>
        /// The bank's message once the action is done, which the success screen shows.
        /// </summary>
        public string ResultMessage { get; set; }

        public CardStatus DebitCardStatus => ListItemBankCard.ToCardStatus(DebitCard.Status);
        public BankCardBrand DebitCardBrand => ListItemBankCard.ToBankCardBrand(DebitCard);
        public string CardName => DebitCard.HolderName;
        public string MaskedCardNumber => DebitCard.MaskedCardNumber;
        public string ExpiryDate => DebitCard.ExpiryDate;
        public string LocalizedStatus => DebitCard.LocalizedStatus;

        public ParameterDebitCard(Model.DebitCard.DebitCard debitCard)
        {
            DebitCard = debitCard;
        }
    }
}
