/*
 * Holds the review of a requested credit limit and ties confirmation to the terms checkbox.
 * Prepare stores the parameter, which the confirm command reads when run, and builds three display
 * rows. The confirm command is created disabled, and the IsTermConditionAccepted setter switches
 * it on or off.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseReview
{
    /// <summary>
    /// The new limit for review: the card, its current and its new limit. Confirming needs the
    /// terms accepted first.
    /// </summary>
    public class CreditLimitReviewViewModel : MvxViewModel<ParameterStatementApplyNewCreditLimit>
    {
        private bool _isTermConditionAccepted;
        /// <summary>
        /// Kept as the concrete type so the terms setter can change IsEnabled;
        /// ConfirmCreditIncrease exposes the same instance as ICommand.
        /// </summary>
        private readonly CommandConfirmCreditIncrease _confirmCreditIncrease;

        public ParameterStatementApplyNewCreditLimit Parameter { get; private set; }

        public List<ListItemTransactionDetail> CreditLimitIncreaseDetails { get; private set; }

        /// <summary>
        /// An increase is applied for once, here, so the review is never of one already submitted.
        /// </summary>
        public bool IsViewAlreadySubmittedApplication => false;

        public bool IsTermConditionAccepted
        {
            get => _isTermConditionAccepted;
            set
            {
                SetProperty(ref _isTermConditionAccepted, value);
                // Runs on every set, even when the value is unchanged, so the command's enabled
                // state follows the checkbox.
                _confirmCreditIncrease.IsEnabled = value;
            }
        }

        public ICommand ShowTermsAndConditionsCommand { get; }

        public ICommand ConfirmCreditIncrease => _confirmCreditIncrease;

        public CreditLimitReviewViewModel(IMvxNavigationService navigationService)
        {
            ShowTermsAndConditionsCommand = new CommandTermsAndConditionsDetails(navigationService);
            // Starts disabled so nothing can be confirmed until the terms are accepted.
            _confirmCreditIncrease = new CommandConfirmCreditIncrease(this, navigationService) { IsEnabled = false };
        }

        public override void Prepare(ParameterStatementApplyNewCreditLimit parameter)
        {
            Parameter = parameter;
            var card = parameter.AccountCreditCard;
            // Rows in display order: card description with its masked number, current limit, then
            // the requested limit, each amount formatted with its currency.
            CreditLimitIncreaseDetails = new List<ListItemTransactionDetail>
            {
                new ListItemTransactionDetailItem(Resources.CreditLimitReviewForAccountPageLabel, $"{card.Description} {card.MaskedNumber}"),
                new ListItemTransactionDetailItem(Resources.CreditLimitReviewCurrentCreditLimitPageLabel, CultureAwareFormatter.FormatCurrency(card.CreditLimit)),
                new ListItemTransactionDetailItem(Resources.CreditLimitReviewNewCreditLimitPageLabel, CultureAwareFormatter.FormatCurrency(parameter.NewCreditLimit))
            };
        }
    }
}
