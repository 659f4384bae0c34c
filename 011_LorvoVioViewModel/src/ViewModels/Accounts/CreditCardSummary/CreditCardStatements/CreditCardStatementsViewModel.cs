using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.CreditCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    /// <summary>
    /// A card's unbilled transactions, or one billed statement chosen by its date (the latest
    /// first).
    /// </summary>
    public class CreditCardStatementsViewModel : MvxViewModel<ParameterCreditCardStatements>
    {
        private const string DateFormat = "dd/MM/yyyy";

        private string _statementDate;
        private List<ListItemCreditCardTransaction> _statements;

        public AccountCreditCard AccountCreditCard { get; private set; }

        public CreditCardStatementFlow Flow { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// The billed statement's date; null, which hides the date, for the unbilled transactions.
        /// </summary>
        public string StatementDate { get => _statementDate; private set => SetProperty(ref _statementDate, value); }

        /// <summary>
        /// The dates of the billed statements there are to choose from.
        /// </summary>
        public List<DateTime> StatementDates { get; private set; } = new List<DateTime>();

        public List<ListItemCreditCardTransaction> Statements { get => _statements; private set => SetProperty(ref _statements, value); }

        public ICommand StatementDateCommand { get; }

        public CreditCardStatementsViewModel(IMvxNavigationService navigationService)
        {
            StatementDateCommand = new CommandSelectStatementDate(this, navigationService);
        }

        public override void Prepare(ParameterCreditCardStatements parameter)
        {
            AccountCreditCard = parameter.AccountCreditCard;
            Flow = parameter.Flow;
            Title = Flow == CreditCardStatementFlow.Billed ? Resources.CreditCardSummaryBilledStatementTitle : Resources.CreditCardSummaryUnbilledStatementTitle;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationLoadStatements(this, null) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// Shows the statement read; a billed one without a date asked for is the latest.
        /// </summary>
        internal void Show(CreditCardStatement statement, DateTime? date)
        {
            if (statement is CreditCardBllledStatement billedStatement)
            {
                StatementDates = billedStatement.StatementDates;
                date = date ?? StatementDates.FirstOrDefault();
                StatementDate = date?.ToString(DateFormat);
            }

            Statements = statement.AccountActivity.Select(activity => new ListItemCreditCardTransaction(activity)).ToList();
        }
    }
}
