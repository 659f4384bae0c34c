using LorvoVio.Model;
using UserAuthorisationModel = LorvoVio.Model.UserAuthorization.UserAuthorization;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// Carries the bank's request for a one-time password to its screen: the authorization that
    /// holds the code's reference and texts, and whether the code confirms a login
    /// (NonTransactional) or an operation the gateway holds (Transactional); or the registration,
    /// password reset or username retrieval that the code confirms (NonTransactional too).
    /// </summary>
    public class ParameterOneTimePassword
    {
        public Authorization Authorization { get; }

        public OneTimePasswordTransactionType TransactionType { get; }

        public ParameterOneTimePassword(Authorization authorization, OneTimePasswordTransactionType transactionType)
        {
            Authorization = authorization;
            TransactionType = transactionType;
        }

        public UserAuthorisationModel UserAuthorization { get; }

        public ParameterOneTimePassword(UserAuthorisationModel userAuthorization)
        {
            UserAuthorization = userAuthorization;
            TransactionType = OneTimePasswordTransactionType.NonTransactional;
        }
    }
}
