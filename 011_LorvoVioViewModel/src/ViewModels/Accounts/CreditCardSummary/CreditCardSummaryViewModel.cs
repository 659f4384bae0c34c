/*
 * Presents a credit card account. Prepare stores the card and its fixed labels. Each time the view
 * appears, OperationInitialize runs with the activity indicator, and Show then turns the card's
 * current values into bindable properties. Show replaces whole lists rather than editing them, so
 * the setters raise change notifications. The statement menu and the limit command take this view
 * model and read AccountCreditCard when they run, so they follow whichever card Prepare stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.CreditCard;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary
{
    /// <summary>
    /// One credit card account opened from the landing: its balance and available limit, the
    /// bank's limit-increase offer, the statements, its details and reward points, and its cards.
    /// The detail is read again each time the page appears, so a raised limit shows on return.
    /// </summary>
    public class CreditCardSummaryViewModel : MvxViewModel<AccountCreditCard>
    {
        /// <summary>
        /// Each currency symbol is kept apart from its amount so that the view can lay them out
        /// separately.
        /// </summary>
        private string _currentBalanceCurrencySymbol;
        private string _currentBalance;
        private string _availableCardLimitCurrencySymbol;
        private string _availableCardLimit;
        private Money _amount;
        private List<ListItemTransactionDetail> _accountOverviewDetails;
        private List<ListItemTransactionDetail> _rewardPoints;
        private List<ListItemCreditCard> _creditCards;

        public AccountCreditCard AccountCreditCard { get; private set; }

        public string Title { get; private set; }

        public string AccountNumber { get; private set; }

        public string CurrentBalanceCurrencySymbol { get => _currentBalanceCurrencySymbol; private set => SetProperty(ref _currentBalanceCurrencySymbol, value); }

        public string CurrentBalance { get => _currentBalance; private set => SetProperty(ref _currentBalance, value); }

        public string AvailableCardLimitCurrencySymbol { get => _availableCardLimitCurrencySymbol; private set => SetProperty(ref _availableCardLimitCurrencySymbol, value); }

        public string AvailableCardLimit { get => _availableCardLimit; private set => SetProperty(ref _availableCardLimit, value); }

        /// <summary>
        /// The credit limit on offer; null, which hides the offer's banner, when there is none.
        /// </summary>
        public Money Amount { get => _amount; private set => SetProperty(ref _amount, value); }

        /// <summary>
        /// Built once in the constructor, unbilled first and then billed, each with its own
        /// statements command.
        /// </summary>
        public List<CreditCardStatementMenuItem> StatementMenuItems { get; }

        public List<ListItemTransactionDetail> AccountOverviewDetails { get => _accountOverviewDetails; private set => SetProperty(ref _accountOverviewDetails, value); }

        public List<ListItemTransactionDetail> RewardPoints { get => _rewardPoints; private set => SetProperty(ref _rewardPoints, value); }

        public List<ListItemCreditCard> CreditCards { get => _creditCards; private set => SetProperty(ref _creditCards, value); }

        /// <summary>
        /// Opens the limit-increase screen for AccountCreditCard.
        /// </summary>
        public ICommand CreditLimitCommand { get; }

        /// <summary>
        /// No screen of a single credit card exists, so choosing a card opens nothing.
        /// </summary>
        public ICommand CreditCardSelectedCommand { get; }

        public ICommand ListItemCreditCardsCommand { get; }

        public CreditCardSummaryViewModel(IMvxNavigationService navigationService)
        {
            CreditLimitCommand = new CommandCreditLimit(this, navigationService);
            StatementMenuItems = new List<CreditCardStatementMenuItem>
            {
                new CreditCardStatementMenuItem(Resources.CreditCardSummaryUnbilledStatementTitle, new CommandCreditCardStatements(this, navigationService, CreditCardStatementFlow.Unbilled)),
                new CreditCardStatementMenuItem(Resources.CreditCardSummaryBilledStatementTitle, new CommandCreditCardStatements(this, navigationService, CreditCardStatementFlow.Billed))
            };
        }

        /// <summary>
        /// Title and AccountNumber are plain properties that are set once here. They raise no
        /// change notification, so they must be set before the view binds.
        /// </summary>
        public override void Prepare(AccountCreditCard parameter)
        {
            AccountCreditCard = parameter;
            Title = parameter.Description;
            AccountNumber = parameter.MaskedNumber;
        }

        /// <summary>
        /// Runs on every appearance, not only the first, so returning from another screen reads the
        /// card again.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            await new OperationInitialize(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// Shows the card as its detail now stands.
        /// </summary>
        internal void Show()
        {
            var card = AccountCreditCard;
            // The symbol comes from each Money's own currency code, so the balance and the limit
            // can show different symbols.
            CurrentBalanceCurrencySymbol = CurrencySymbols.GetFromCode(card.CurrentBalance.Code);
            // The number is formatted without a symbol, because the symbol is bound separately.
            CurrentBalance = CultureAwareFormatter.FormatCurrencyWithoutSymbol(card.CurrentBalance);
            AvailableCardLimitCurrencySymbol = CurrencySymbols.GetFromCode(card.AvailableCreditLimit.Code);
            AvailableCardLimit = CultureAwareFormatter.FormatCurrencyWithoutSymbol(card.AvailableCreditLimit);
            Amount = card.LimitIncreaseAmount;

            // Four rows in a fixed order. A null PaymentDueDate gives that row a null value.
            AccountOverviewDetails = new List<ListItemTransactionDetail>
            {
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryCreditLimitLabel, CultureAwareFormatter.FormatCurrency(card.CreditLimit)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryMinimumDueAmountLabel, CultureAwareFormatter.FormatCurrency(card.MinimumDueAmount)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryAmountOverDueLabel, CultureAwareFormatter.FormatCurrency(card.AmountOverDue)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryPaymentDueDateLabel, card.PaymentDueDate?.ToString("dd/MM/yyyy"))
            };

            // Null reward points give an empty list, not null, so the view still gets a list to
            // bind.
            var points = card.RewardPoints;
            RewardPoints = points == null ? new List<ListItemTransactionDetail>() : new List<ListItemTransactionDetail>
            {
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryRewardPointsPreviousBalanceLabel, CultureAwareFormatter.FormatNumberLocalisedNoDecimals(points.PreviousBalance)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryRewardPointsPointsEarnedLabel, CultureAwareFormatter.FormatNumberLocalisedNoDecimals(points.PointsEarned)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryRewardPointsPointsRedeemedLabel, CultureAwareFormatter.FormatNumberLocalisedNoDecimals(points.PointsRedeemed)),
                new ListItemTransactionDetailItem(Resources.CreditCardSummaryRewardPointsCurrentBalanceLabel, CultureAwareFormatter.FormatNumberLocalisedNoDecimals(points.CurrentBalance))
            };

            // One item per card detail, in the account's order.
            CreditCards = card.CreditCardDetails.Select(creditCard => new ListItemCreditCard(creditCard)).ToList();
        }
    }
}
