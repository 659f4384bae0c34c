/*
 * Drives one-time-password authorization through the gateway's IOneTimePassword service.
 * ResendOneTimePassword, or the internal PopulateFromResponse, fills OneTimePassword.
 * SubmitOneTimePassword later sends that object's transaction reference together with the user's
 * code, so population must happen first. The validation response is wrapped in an
 * AuthorizationResult, which can instead carry an exception.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model
{
    public class Authorization
    {
        #region Properties

        public OneTimePassword OneTimePassword { get; private set; }

        #endregion

        #region Methods

        public async Task ResendOneTimePassword()
        {
            var request = new ResendOneTimePasswordRequest
            {
                IsRvmp = "Y"
            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IOneTimePassword>().ResendOneTimePassword(request);
            // Reuses the existing OneTimePassword when there is one, so a resend updates the same
            // object that callers may already hold.
            this.PopulateFromResponse(response.Content);
        }
        public async Task<AuthorizationResult> SubmitOneTimePassword(string oneTimePassword)
        {
            // Throws NullReferenceException if OneTimePassword has not been populated yet.
            var request = new ValidateOneTimePasswordRequest
            {
                TxnRefNo = this.OneTimePassword.TransactionReferenceNumber,
                Otp = oneTimePassword
            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IOneTimePassword>().ValidateOneTimePassword(request);
            return new AuthorizationResult(response);
        }

        #endregion

        #region Model Population

        internal void PopulateFromResponse(OneTimePasswordResponse response)
        {
            if (this.OneTimePassword == null)
            {
                this.OneTimePassword = new OneTimePassword();
            }
            this.OneTimePassword.PopulateFromResponse(response);
        }

        #endregion
    }

    /// <summary>
    /// Each constructor sets exactly one of Exception or Response and marks IsCompleted as true.
    /// </summary>
    public class AuthorizationResult
    {
        public bool IsCompleted { get; }
        internal Exception Exception { get; }
        internal GatewayClientResponse<object> Response { get; }

        public AuthorizationResult(Exception exception)
        {
            Exception = exception;
            IsCompleted = true;
        }

        public AuthorizationResult(GatewayClientResponse<object> response)
        {
            Response = response;
            IsCompleted = true;
        }
    }
}
