/*
 * Lets a customer paying their own card choose how much to pay. It takes the card's three balance
 * figures from the payment's credit card details and offers them, along with an open "own amount"
 * choice, in the shared item selector. On return it stores the choice in SelectedPaymentAmount. It
 * then either fills Amount with the figure and disables the field, or enables the field and
 * empties it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form
{
    /// <summary>
    /// Offers the own card's minimum due, outstanding and unpaid balances and another amount; a
    /// figure fills the amount, which only another amount leaves open to enter.
    /// </summary>
    public class CommandSelectPaymentAmount : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectPaymentAmount(FormViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var details = _viewModel.Payment.CreditCardPaymentDetails;
            // Maps each figure-bearing choice to its Money so the selected tag can look up its
            // amount. OwnAmount has no entry here, which is why it is checked before any lookup.
            // The unpaid balance choice is priced from CurrentBalance.
            var figures = new Dictionary<CreditCardOwnPaymentType, Money>
            {
                { CreditCardOwnPaymentType.MinimumAmount, details.MinAmountPayable },
                { CreditCardOwnPaymentType.OutstandingBalance, details.OutstandingBalance },
                { CreditCardOwnPaymentType.UnpaidBalance, details.CurrentBalance }
            };
            // The items appear in the selector in this order; the own-amount item gets no detail
            // text.
            var items = new List<ListItem>
            {
                new ListItemCreditCardOwnPayment(Resources.OwnPaymentMinimumAmountLabel, CreditCardOwnPaymentType.MinimumAmount, CultureAwareFormatter.FormatCurrency(details.MinAmountPayable)),
                new ListItemCreditCardOwnPayment(Resources.OwnPaymentOutstandingBalanceLabel, CreditCardOwnPaymentType.OutstandingBalance, CultureAwareFormatter.FormatCurrency(details.OutstandingBalance)),
                new ListItemCreditCardOwnPayment(Resources.OwnPaymentUnpaidBalanceLabel, CreditCardOwnPaymentType.UnpaidBalance, CultureAwareFormatter.FormatCurrency(details.CurrentBalance)),
                new ListItemCreditCardOwnPayment(Resources.OwnPaymentOwnAmountLabel, CreditCardOwnPaymentType.OwnAmount)
            };

            // The selector returns the ListItem that was tapped, or null when it is closed without
            // a choice.
            var selected = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });
            if (selected == null)
            {
                // On cancel nothing changes, so the previous choice and amount stay as they were.
                return;
            }

            // Tag holds the CreditCardOwnPaymentType given to each item's constructor.
            var isOwnAmount = (CreditCardOwnPaymentType)selected.Tag == CreditCardOwnPaymentType.OwnAmount;
            _viewModel.SelectedPaymentAmount.Value = selected;
            // Enabled before it is emptied, so another amount starts empty without a message.
            _viewModel.Amount.IsEnabled = isOwnAmount;
            // Figures are written with two decimal places, e.g. a minimum due of 1234.5 becomes
            // 1234.50, with the separator following the current culture.
            _viewModel.Amount.SetValueSafe(isOwnAmount ? string.Empty : figures[(CreditCardOwnPaymentType)selected.Tag].Amount.ToString("0.00"));
        }
    }
}
