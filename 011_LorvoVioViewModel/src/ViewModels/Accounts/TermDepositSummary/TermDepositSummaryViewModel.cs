/*
 * Turns the AccountTermDeposit received on navigation into display strings for a term deposit
 * summary screen, after logging the start of the term deposit details analytics flow. Prepare is
 * the only place the properties are set. Text fields are copied as given, each balance is split
 * into a formatted amount and a separate currency symbol, and dates become day/month/year text.
 */
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Presentation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.TermDepositSummary
{
    public class TermDepositSummaryViewModel : MvxViewModel<AccountTermDeposit>
    {
        public string Title { get; private set; }

        public string PrincipalBalance { get; private set; }

        public string PrincipalBalanceCurrencySymbol { get; private set; }

        public string MaturityBalance { get; private set; }

        public string MaturityBalanceCurrencySymbol { get; private set; }

        public string AccountName { get; private set; }

        public string AccountNumber { get; private set; }

        public string DepositDate { get; private set; }

        public string MaturityDate { get; private set; }

        public string InterestRate { get; private set; }

        public string Term { get; private set; }

        public string MaturityInstructions { get; private set; }

        public string MaturityInstructionsInterest { get; private set; }

        public override void Prepare(AccountTermDeposit parameter)
        {
            StateViewModel.Analytics.LogFlowStart(Flow.AccountsTermDepositDetails);

            // Title and AccountName both come from Description, so the heading and the account
            // name always match.
            Title = parameter.Description;

            AccountName = parameter.Description;
            AccountNumber = parameter.MaskedNumber;
            InterestRate = parameter.InterestRate;
            Term = parameter.Term;
            MaturityInstructions = parameter.MaturityInstructions;
            MaturityInstructionsInterest = parameter.MaturityInstructionsInterest;

            // A null balance leaves both its amount string and its symbol string null. The amount
            // is formatted without a symbol because the symbol is exposed separately through
            // CurrencySymbols.
            if (parameter.PrincipalBalance != null)
            {
                PrincipalBalance =
                    CultureAwareFormatter.FormatCurrencyWithoutSymbol(parameter.PrincipalBalance.Code, parameter.PrincipalBalance.Amount);

                PrincipalBalanceCurrencySymbol =
                    CurrencySymbols.GetFromCode(parameter.PrincipalBalance.Code);
            }
            
            if (parameter.MaturityBalance != null)
            {
                MaturityBalance =
                    CultureAwareFormatter.FormatCurrencyWithoutSymbol(parameter.MaturityBalance.Code, parameter.MaturityBalance.Amount);
                
                MaturityBalanceCurrencySymbol =
                    CurrencySymbols.GetFromCode(parameter.MaturityBalance.Code);
            }

            if (parameter.DepositDate.HasValue)
            {
                // The format gives a two-digit day, two-digit month and four-digit year. The '/'
                // in a custom format is the current culture's date separator. A missing date
                // leaves the property null.
                DepositDate = parameter.DepositDate.Value.ToString("dd/MM/yyyy");
            }

            if (parameter.MaturityDate.HasValue)
            {
                MaturityDate = parameter.MaturityDate.Value.ToString("dd/MM/yyyy");
            }
        }
    }
}
