/*
 * Runs the sign-in flows against the gateway's logon service: password login, the second steps
 * that can follow it, device fingerprint registration and removal, biometric login and logout.
 * Each call resolves its gateway service from StateGatewayClient.DependencyContainer when the call
 * is made. LoginAsync sorts the gateway's answer and sets SecondFactorAuthentication,
 * SecurityQuestion, Authorization and IsShowTermsAndConditions. Each of those states matches a
 * follow-up method (VerifySecurityAnswerAsync, ConfirmOneTimePassword or
 * AcceptTermsAndConditionsAsync), and each follow-up ends in GetAccountHolder, which puts the new
 * AccountHolder into StateModel. The active username, the biometric sign-in username and the
 * fingerprint flag live in ApplicationSettings, and the login and biometric methods share them.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model
{
    public class AccountHolderAuthentication
    {
        /// <summary>
        /// Sent as the revamp flag on the password login, fingerprint login and device registration
        /// requests built here.
        /// </summary>
        private const string RevampIdentifier = "Y";

        /// <summary>
        /// Set by LoginAsync. None covers both a finished login and a pending terms approval, so
        /// read IsShowTermsAndConditions alongside it.
        /// </summary>
        public SecondFactorAuthenticationType SecondFactorAuthentication { get; private set; }
        public string SecurityQuestion { get; private set; }
        /// <summary>
        /// Only the one-time-password branch of LoginAsync sets this. Other branches leave any
        /// earlier value in place.
        /// </summary>
        public Authorization Authorization { get; private set; }
        public bool IsShowTermsAndConditions { get; private set; }

        public async Task<bool> LoginAsync(string username, string password)
        {
            var loginRequest = new LoginRequest
            {
                Username = username,
                Password = password,
                IsRvmp = RevampIdentifier
            };

            // Cleared before the call so that a true left from an earlier login does not carry
            // over. Only the terms branch sets it again.
            IsShowTermsAndConditions = false;
            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().Login(loginRequest);

            // This runs before the response type is checked, so the username is stored for every
            // answer that returns, including answers that make this method return false.
            await SetUsernameRequiringBiometricSignIn(username);

            // No account holder is stored on this branch. AcceptTermsAndConditionsAsync stores one
            // from its own response.
            if(response.GatewayClientResponseType == GatewayClientResponseType.TermsAndConditionsApproval)
            {
                SecondFactorAuthentication = SecondFactorAuthenticationType.None;
                IsShowTermsAndConditions = true;

                return true;
            }
            if(response.GatewayClientResponseType == GatewayClientResponseType.SpecialQuestionAnswer)
            {
                SecondFactorAuthentication = SecondFactorAuthenticationType.SecurityQuestion;
                // Only the question text is kept here. VerifySecurityAnswerAsync sends the answer
                // and builds the account holder.
                SecurityQuestion = response.Content.SqaQues;

                return true;
            }
            if (response.GatewayClientResponseType == GatewayClientResponseType.NonTransactionalOneTimePassword)
            {
                // The holder is stored before the password is confirmed, and Authorization is
                // filled from the same content. ConfirmOneTimePassword later replaces the stored
                // holder with the one from its own response.
                SetStateModelAccountHolderFromResponse(response.Content);
                SecondFactorAuthentication = SecondFactorAuthenticationType.OneTimePassword;
                Authorization = new Authorization();
                Authorization.PopulateFromResponse(response.Content);
                return true;
            }
            if(response.GatewayClientResponseType == GatewayClientResponseType.LoginSuccessful)
            {
                SetStateModelAccountHolderFromResponse(response.Content);
                SecondFactorAuthentication = SecondFactorAuthenticationType.None;

                return true;
            }

            // Any other response type counts as a failed login. SecondFactorAuthentication and
            // SecurityQuestion keep whatever they held before.
            return false;
        }

        public async Task<AccountHolder> VerifySecurityAnswerAsync(string answer)
        {
            var loginRequest = new VerifySecurityAnswerRequest
            {
                Sqa = answer
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().VerifySecurityAnswer(loginRequest);

            // If the gateway still asks for terms approval, the returned holder has
            // NeedsTermsApproval set.
            return GetAccountHolder(response);
        }

        public async Task AcceptTermsAndConditionsAsync()
        {
            // The acceptance completes the login, so its answer carries the account holder.
            GetAccountHolder(await StateGatewayClient.DependencyContainer.Resolve<ILogon>()
                .AcceptTermsAndConditions());
        }

        public async Task<string> GetTermsAndConditionsDeclaration()
        {
            var result = await StateGatewayClient.DependencyContainer.Resolve<IUserAuthorization>()
                .GetRegistrationTermsAndConditions();

            return result.Content.TermsAnCond;
        }

        public async Task<AuthenticationResponse> RegisterFingerprint(string secret)
        {
            // Registration uses the active username, which the last password or biometric login
            // stored. It stops with a failure response when none is set.
            var username = await ApplicationSettings.GetUsernameActiveUsername();

            if(string.IsNullOrWhiteSpace(username))
                return GetAuthenticationResponse(false, "Username is not provided");

            var appInstanceId = StateModel.Application.Identifier;

            var registerFingerprintRequest = new RegisterFingerprintRequest
            {
                UsrNam = username,
                AppInstanceId = appInstanceId,
                DeviceSecret = secret,
                IsRvmp = RevampIdentifier,
                TxnTyp = "DEVICE_REG"
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().RegisterFingerprint(registerFingerprintRequest);

            // Both settings are written once the gateway call returns. The biometric sign-in
            // username is overwritten with the active one, whereas login only fills it when it is
            // empty.
            await ApplicationSettings.SetFingerprintRegistered(true);
            await ApplicationSettings.SetUsernameRequiringBiometricSignIn(await ApplicationSettings.GetUsernameActiveUsername());

            return GetAuthenticationResponse(true, response.Content.TxnMsg);
        }

        public async Task<AuthenticationResponse> UnregisterFingerprint(string secret)
        {
            // The local flag is checked first. A device whose flag was cleared by a rejected
            // biometric login reports "not registered" without calling the gateway.
            var isFingerprintRegistered = await ApplicationSettings.GetFingerprintRegistered();
            
            if(!isFingerprintRegistered)
                return GetAuthenticationResponse(false, "Fingerprint is not registered");


            var username = await ApplicationSettings.GetUsernameRequiringBiometricSignIn();
            if(string.IsNullOrWhiteSpace(username))
                return GetAuthenticationResponse(false, "Username is not provided");

            var unregisterFingerprintRequest = new UnregisterFingerprintRequest
            {
                UsrNam = username,
                AppInstanceId = StateModel.Application.Identifier,
                DeviceSecret = secret,
                IsRvmp = RevampIdentifier,
                TxnTyp = "DEVICE_DEREG"
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().UnregisterFingerprint(unregisterFingerprintRequest);

            // Local biometric settings are cleared only after the gateway call has returned.
            await BiometricRegistration.ClearBiometricSettings();

            return GetAuthenticationResponse(true, response.Content.TxnMsg);
        }

        public async Task<bool> LoginWithBiometrics(string deviceSecret)
        {
            // This uses the stored biometric username, not the active one, and passes it on as it
            // is, even when it is empty.
            var username = await ApplicationSettings.GetUsernameRequiringBiometricSignIn();

            var loginRequest = new LoginWithFingerprintRequest
            {
                UsrNam = username,
                AppInstanceId = StateModel.Application.Identifier,
                DeviceSecret = deviceSecret,
                isRvmp = RevampIdentifier
            };

            GatewayClientResponse<AccountHolderResponse> response;

            try
            {
                response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().LoginWithFingerprint(loginRequest);
            }
            catch(BiometricLoginException)
            {
                // A rejected biometric login clears the local registration flag before the
                // exception reaches the caller. UnregisterFingerprint then reports the fingerprint
                // as not registered.
                await ApplicationSettings.SetFingerprintRegistered(false);

                throw;
            }

            // On success the biometric user becomes the active user, which RegisterFingerprint
            // reads. Once the call has returned, the method returns true.
            await ApplicationSettings.SetUsernameActiveUsername(username);
            GetAccountHolder(response);
            return true;
        }

        public async Task<LogoutSummary> Logout()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().Logout();

            if(response.IsSuccessful)
            {
                var summary = new LogoutSummary();
                summary.PopulateFromResponse("LogoutResponse", response.Content);
                return summary;
            }

            // Callers get null instead of a summary when the gateway reports failure.
            return null;
        }

        public async Task<AccountHolder> ConfirmOneTimePassword(string oneTimePassword)
        {
            var request = new ValidateOneTimePasswordRequest{
                Otp = oneTimePassword
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ILogon>().ConfirmOneTimePassword(request);

            return GetAccountHolder(response);
        }

        private AuthenticationResponse GetAuthenticationResponse(bool isSuccess, string message)
        {
            return new AuthenticationResponse
            {
                Success = isSuccess,
                Message = message
            };
        }

        /// <summary>
        /// The shared end of every finished login. It builds the holder, marks NeedsTermsApproval
        /// when the gateway answered with a terms approval, and replaces StateModel.AccountHolder.
        /// </summary>
        private AccountHolder GetAccountHolder(GatewayClientResponse<AccountHolderResponse> response)
        {
            var accountHolder = new AccountHolder();
            accountHolder.PopulateFromResponse(response.Content);
            accountHolder.NeedsTermsApproval = response.GatewayClientResponseType == GatewayClientResponseType.TermsAndConditionsApproval;
            StateModel.AccountHolder = accountHolder;

            return accountHolder;
        }

        /// <summary>
        /// The first username stored stays as the biometric sign-in user until RegisterFingerprint
        /// overwrites it. For example, if user A logs in and then user B, A stays the biometric
        /// user and B becomes the active one.
        /// </summary>
        private async Task SetUsernameRequiringBiometricSignIn(string username)
        { 
            var currentUsername = await ApplicationSettings.GetUsernameRequiringBiometricSignIn();
            if (string.IsNullOrWhiteSpace(currentUsername)) {
                await ApplicationSettings.SetUsernameRequiringBiometricSignIn(username);
            }

            await ApplicationSettings.SetUsernameActiveUsername(username);
        }

        private void SetStateModelAccountHolderFromResponse(AccountHolderResponse response)
        {
            // A null response leaves any earlier StateModel.AccountHolder in place.
            if (response == null) return;
            var accountHolder = new AccountHolder();
            accountHolder.PopulateFromResponse(response);
            StateModel.AccountHolder = accountHolder;
        }

        public enum SecondFactorAuthenticationType
        {
            None,
            SecurityQuestion,
            OneTimePassword
        }
    }
}
