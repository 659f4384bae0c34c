/*
 * Turns the decision and authorisation passed by CommandDecide into three display strings in
 * Prepare, and offers Done, which pops back to the messages. The properties are set only in
 * Prepare, before the view binds, and their private setters raise no change notifications.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// The outcome of an approval or a rejection: what was decided, on which payment, and its
    /// reference. Done returns to the messages, which list what still waits.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<ParameterTransactionAuthorisation>
    {
        public TransactionAuthorisationType TransactionAuthorisationType { get; private set; }
        public string SuccessMessage { get; private set; }
        public string SuccessText1 { get; private set; }
        public string SuccessText2 { get; private set; }
        public ICommand DoneCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandDone(navigationService);
        }

        public override void Prepare(ParameterTransactionAuthorisation parameter)
        {
            var transactionAuthorisation = parameter.TransactionAuthorisation;
            TransactionAuthorisationType = parameter.TransactionAuthorisationType;
            // Any decision other than Approval, that is a rejection, gets the rejected message.
            SuccessMessage = TransactionAuthorisationType == TransactionAuthorisationType.Approval ? Resources.SuccessApprovedMessage : Resources.SuccessRejectedMessage;
            // The amount is formatted by the culture-aware currency formatter first, then placed
            // with the beneficiary name into the resource template as its arguments 0 and 1.
            SuccessText1 = string.Format(Resources.SuccessPaymentText, CultureAwareFormatter.FormatCurrency(transactionAuthorisation.Amount), transactionAuthorisation.BeneficiaryName);
            SuccessText2 = string.Format(Resources.SuccessReferenceText, transactionAuthorisation.ReferenceNumber);
        }
    }
}
