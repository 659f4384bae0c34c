/*
 * Extension methods over GatewayClientResponse: one fills GatewayClientResponseType from the
 * response id, the other intercepts one-time password responses by raising an async event and,
 * once handlers finish, returns their verification result or rethrows their exception, while other
 * responses pass through unchanged.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public static class GatewayClientResponseHelper
    {
        public static void SetGatewayClientResponseType<T>(this GatewayClientResponse<T> response)
        {
            // Ids not listed below, including null, leave the type Undefined; for example Id
            // "RES0116" yields RegistrationOneTimePassword.
            var responseType = GatewayClientResponseType.Undefined;

            switch (response.Id)
            {
                case "RES0107":
                    responseType = GatewayClientResponseType.PaymentOneTimePassword;
                    break;

                case "RES0106":
                    responseType = GatewayClientResponseType.TermsAndConditionsApproval;
                    break;

                case "RES0116":
                    responseType = GatewayClientResponseType.RegistrationOneTimePassword;
                    break;

                case "RES0123":
                    responseType = GatewayClientResponseType.ForgotPasswordOneTimePassword;
                    break;

                case "RES0101":
                    responseType = GatewayClientResponseType.NonTransactionalOneTimePassword;
                    break;

                case "RES0102":
                    responseType = GatewayClientResponseType.SpecialQuestionAnswer;
                    break;

                case "RES0134":
                    responseType = GatewayClientResponseType.ForgotUsernameOneTimePassword;
                    break;

                case "RES0100":
                    responseType = GatewayClientResponseType.LoginSuccessful;
                    break;

                case "RES0200":
                    responseType = GatewayClientResponseType.AccountHolderPortfolio;
                    break;
            }

            response.GatewayClientResponseType = responseType;
        }

        public static async Task<GatewayClientResponse<T>> HandleOneTimePasswordResponse<T>(this GatewayClientResponse<T> response) where T : class
        {
            if (response.Id == "RES0107"
                || response.Id == "RES0565"
                || response.Id == "RES1313"
                )
            {
                // Content that is not a OneTimePasswordResponse reaches the handlers as null
                // through the as cast.
                var arguments = new EventArgsOneTimePassword(EventArgsOneTimePassword.FlowCategory.AddBeneficiaryOrFinancialTransaction, response.Content as OneTimePasswordResponse);

                // Awaited so that handlers have set their results on the arguments before they are
                // read below.
                await StateGatewayClient.RaiseEventAsync(arguments);

                if (arguments.OneTimePasswordVerificationException != null)
                {
                    // If handlers set both results, the exception wins and the verification
                    // response is ignored.
                    throw arguments.OneTimePasswordVerificationException;
                }

                // When no exception is set, a handler must have set the verification response; the
                // new response gets its type re-derived from the verification id, and content not
                // of type T becomes null.
                return GatewayClientResponseCreator.Create(
                    arguments.OneTimePasswordVerificationResponse.Code,
                    arguments.OneTimePasswordVerificationResponse.Message,
                    arguments.OneTimePasswordVerificationResponse.Id,
                    arguments.OneTimePasswordVerificationResponse.IsSuccessful,
                    arguments.OneTimePasswordVerificationResponse.IsInfo,
                    arguments.OneTimePasswordVerificationResponse.Content as T);
            }

            return response;
        }
    }
}
