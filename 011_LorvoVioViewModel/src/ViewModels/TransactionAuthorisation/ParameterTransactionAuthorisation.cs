/*
 * Read-only pair that CommandDecide hands to the success screen: the decision taken and the
 * authorisation it was taken on, from which the screen builds its message, amount, beneficiary and
 * reference texts.
 */
using Authorisation = LorvoVio.Model.TransactionAuthorisation;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// What was decided on which payment, for the success screen.
    /// </summary>
    public class ParameterTransactionAuthorisation
    {
        public TransactionAuthorisationType TransactionAuthorisationType { get; }
        public Authorisation.TransactionAuthorisation TransactionAuthorisation { get; }

        public ParameterTransactionAuthorisation(TransactionAuthorisationType transactionAuthorisationType, Authorisation.TransactionAuthorisation transactionAuthorisation)
        {
            TransactionAuthorisationType = transactionAuthorisationType;
            TransactionAuthorisation = transactionAuthorisation;
        }
    }
}
