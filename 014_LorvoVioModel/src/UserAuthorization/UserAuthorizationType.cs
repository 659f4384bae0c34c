/*
 * Kinds of user authorization flow, with None as the default 0.
 */
namespace LorvoVio.Model.UserAuthorization
{
    public enum UserAuthorizationType
    {
        None,


        Registration,


        ForgotPassword,


        ForgotUsername
    }
}
