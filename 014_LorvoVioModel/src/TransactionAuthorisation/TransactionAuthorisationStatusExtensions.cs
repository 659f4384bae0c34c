/*
 * Turns a transaction authorisation status into the text used for the status in the transaction
 * authorisation list request.
 */
namespace LorvoVio.Model.TransactionAuthorisation
{
    public static class TransactionAuthorisationStatusExtensions
    {
        public static string ToStatusString(this TransactionAuthorisationStatus status)
        {
            switch (status)
            {
                // Pending maps to "PendingAuthorization", not to its own name. The other three
                // cases use their own names.
                case TransactionAuthorisationStatus.Pending:
                    return "PendingAuthorization";
                case TransactionAuthorisationStatus.Authorized:
                    return "Authorized";
                case TransactionAuthorisationStatus.Rejected:
                    return "Rejected";
                case TransactionAuthorisationStatus.Expired:
                    return "Expired";
                // Any other value, including an undefined number cast to the enum, gives an empty
                // string rather than an exception.
                default:
                    return string.Empty;
            }
        }
    }
}
