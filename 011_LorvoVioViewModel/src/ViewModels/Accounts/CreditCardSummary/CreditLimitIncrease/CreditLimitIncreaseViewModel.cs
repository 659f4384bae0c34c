/*
 * Sets up the limit increase offer screen from the card in the parameter. It builds display
 * strings for the currency symbol and both limits, and one form field for the new limit with its
 * validation rules. The parameter is kept for the two commands, which read it when run, and the
 * field is added to Form.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease
{
    /// <summary>
    /// The bank's offer to raise the card's limit: the current limit, the limit on offer, and the
    /// new limit asked for, which must be given and lie between the two.
    /// </summary>
    public class CreditLimitIncreaseViewModel : MvxViewModel<ParameterStatementApplyNewCreditLimit>
    {
        public ParameterStatementApplyNewCreditLimit Parameter { get; private set; }

        public Form Form { get; } = new Form();

        public string CurrencySymbol { get; private set; }

        public string CurrentLimit { get; private set; }

        public string OfferLimit { get; private set; }

        public FormField NewLimit { get; private set; }

        public ICommand NotIntrestedCommand { get; }

        public ICommand ContinueCommand { get; }

        public CreditLimitIncreaseViewModel(IMvxNavigationService navigationService)
        {
            NotIntrestedCommand = new CommandNotInterested(this, navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        public override void Prepare(ParameterStatementApplyNewCreditLimit parameter)
        {
            Parameter = parameter;
            var card = parameter.AccountCreditCard;
            CurrencySymbol = CurrencySymbols.GetFromCode(card.CreditLimit.Code);
            // Amounts are formatted without a symbol because CurrencySymbol carries it separately
            // for the view.
            CurrentLimit = CultureAwareFormatter.FormatCurrencyWithoutSymbol(card.CreditLimit);
            OfferLimit = CultureAwareFormatter.FormatCurrencyWithoutSymbol(card.LimitIncreaseAmount);

            NewLimit = new FormField();
            NewLimit.AddValidation(new FormFieldValidationRequired(Resources.NewCreditLimitRequiredMessage));
            // The bounds come from the card. With a current limit of 5,000 and an offer of 8,000,
            // an entry of 4,000 breaks the minimum rule, 9,000 breaks the maximum, and 6,500
            // passes both.
            NewLimit.AddValidation(new FormFieldValidationDoubleMinimum((double)card.CreditLimit.Amount, Resources.NewCreditLimitMinimumMessage));
            NewLimit.AddValidation(new FormFieldValidationDoubleMaximum((double)card.LimitIncreaseAmount.Amount, Resources.NewCreditLimitMaximumMessage));
            Form.AddField(NewLimit);
        }
    }
}
