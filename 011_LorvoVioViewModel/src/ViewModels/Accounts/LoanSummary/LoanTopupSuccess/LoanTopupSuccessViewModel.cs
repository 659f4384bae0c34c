/*
 * Chooses the outcome texts from the loan's LoanTopupFlow, which LoanSummaryViewModel sets to
 * Prequalified when the offer carried a pre-qualified amount and to ClientInitiated otherwise. It
 * also copies the bank's transaction message from the same loan object.
 */
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupSuccess
{
    /// <summary>
    /// The outcome of a top-up: texts for the pre-qualified amount or for applying for more, and
    /// the bank's message; Done returns to the accounts.
    /// </summary>
    public class LoanTopupSuccessViewModel : MvxViewModel<AccountLoan>
    {
        public string SuccessText1 { get; private set; }

        public string SuccessText2 { get; private set; }

        public string TransactionMessage { get; private set; }

        public ICommand DoneCommand { get; }

        public LoanTopupSuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(AccountLoan parameter)
        {
            // Any flow other than Prequalified, including ClientInitiated, selects the OverLimit
            // pair of texts.
            var isPrequalified = parameter.LoanTopupFlow == ProductTopupRequestType.Prequalified;
            SuccessText1 = isPrequalified ? Resources.LoanTopupSuccessSuccessText1ForPrequalifiedAmountWithInLimitLabel : Resources.LoanTopupSuccessSuccessText1ForPrequalifiedAmountOverLimitLabel;
            SuccessText2 = isPrequalified ? Resources.LoanTopupSuccessSuccessText2ForPrequalifiedAmountWithInLimitLabel : Resources.LoanTopupSuccessSuccessText2ForPrequalifiedAmountOverLimitLabel;
            // Copied once here, so a later change on the loan is not reflected.
            TransactionMessage = parameter.TransactionMessage;
        }
    }
}
