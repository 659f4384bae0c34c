/*
 * States of a transaction authorisation, each fixed explicitly at a value from 0 to 4.
 */
namespace LorvoVio.Model.TransactionAuthorisation
{
    public enum TransactionAuthorisationStatus
    {
        Pending = 0,


        Authorized = 1,


        Rejected = 2,


        Expired = 3,


        NonPending = 4
    }
}
