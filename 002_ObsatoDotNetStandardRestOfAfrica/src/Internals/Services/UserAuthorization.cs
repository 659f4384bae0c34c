/*
 * Exposes user-authorization operations as gateway calls that all follow the same three steps.
 * First a string dictionary is built, either empty or flattened from the request object by
 * RequestHelper.GetStringDictionary. Next, GatewayClientInformation.IncludeInformation adds client
 * details to it. Last, RequestManager.SendRequest sends it with an operation code, two
 * crypto-method choices and Environment.Url. Most opcodes are fixed strings; the
 * account-verification and one-time-password ones are looked up from the UserAuthorizationType
 * argument through UserAuthorizationTypeOpcode. The class keeps nothing of its own beyond what the
 * constructor passes on, so as far as this code goes the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class UserAuthorization : ServiceBase, IUserAuthorization
    {
        /// <summary>
        /// All three dependencies are handed straight to ServiceBase; this class declares no
        /// fields, so every call below relies on what the base was given here.
        /// </summary>
        public UserAuthorization(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment) { }

        /// <summary>
        /// There is no request object, so the dictionary starts empty and the gateway receives only
        /// what IncludeInformation adds.
        /// </summary>
        public Task<GatewayClientResponse<GetDebitCardRandomDigitsResponse>> GetDebitCardRandomDigits()
        {
            var request = new Dictionary<string, string>();

            // Its return value is ignored, so whatever it contributes reaches the gateway only
            // through this dictionary; it therefore has to run before SendRequest.
            GatewayClientInformation.IncludeInformation(request);

            // The Task is returned without await, so completion and any fault of the gateway call
            // are observed by the caller.
            return RequestManager.SendRequest<GetDebitCardRandomDigitsResponse>("OP0126", request, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<VerifyAccountDetailsResponse>> VerifyAccountDetails(VerifyAccountDetailsRequest request, UserAuthorizationType userAuthorizationType)
        {
            // Keys and values are whatever GetStringDictionary produces for this request type;
            // every value is a string by then.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // The opcode is not fixed: VerificationDetailsOpCode maps userAuthorizationType to
            // one, so a single method serves every authorization type.
            return RequestManager.SendRequest<VerifyAccountDetailsResponse>(UserAuthorizationTypeOpcode.VerificationDetailsOpCode(userAuthorizationType), requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<CheckUsernameResponse>> CheckUsername(CheckUsernameRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // A fixed opcode, OP0118, with Key for both crypto-method arguments, the same pattern
            // SetPassword and SetSecurityQuestionsAnswers follow with their own codes.
            return RequestManager.SendRequest<CheckUsernameResponse>("OP0118", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<SetPasswordResponse>> SetPassword(SetPasswordRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<SetPasswordResponse>("OP0119", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }


        /// <summary>
        /// The response type is written with its namespace because both imported namespaces,
        /// RequestResponseDto and RequestResponseDto.UserAuthorization, contain a
        /// OneTimePasswordResponse; this method uses the UserAuthorization one.
        /// </summary>
        public Task<GatewayClientResponse<RequestResponseDto.UserAuthorization.OneTimePasswordResponse>> SubmitOneTimePassword(OneTimePasswordRequest request, UserAuthorizationType userAuthorizationType)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // The opcode comes from ConfirmOneTimePasswordOpCode for the given authorization type,
            // rather than from a fixed string.
            return RequestManager.SendRequest<RequestResponseDto.UserAuthorization.OneTimePasswordResponse>(UserAuthorizationTypeOpcode.ConfirmOneTimePasswordOpCode(userAuthorizationType), requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Returns the RequestResponseDto-level OneTimePasswordResponse, not the UserAuthorization
        /// one that SubmitOneTimePassword returns.
        /// </summary>
        public Task<GatewayClientResponse<RequestResponseDto.OneTimePasswordResponse>> ResendOneTimePassword(ResendOneTimePasswordRequest request, UserAuthorizationType userAuthorizationType)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<RequestResponseDto.OneTimePasswordResponse>(UserAuthorizationTypeOpcode.VerficationOneTimePasswordOpCode(userAuthorizationType), requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<VerifyOneTimePasswordResponse>> VerifyOneTimePasswordDetails(VerifyOneTimePasswordRequest request, UserAuthorizationType userAuthorizationType)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<VerifyOneTimePasswordResponse>(UserAuthorizationTypeOpcode.VerficationOneTimePasswordOpCode(userAuthorizationType), requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<SetSecurityQuestionsAnswersResponse>> SetSecurityQuestionsAnswers(SetSecurityQuestionsAnswersRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<SetSecurityQuestionsAnswersResponse>("OP0120", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<RegistrationTermsAndConditionsResponse>> GetRegistrationTermsAndConditions()
        {
            // Like GetDebitCardRandomDigits, it takes no input, so only client information is
            // sent.
            var requestDictionary = new Dictionary<string, string>();

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<RegistrationTermsAndConditionsResponse>("OP0114", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<CreatePasswordResponse>> CreatePasswordAsync(CreatePasswordRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // The only call in this class that passes ClearText instead of Key, here as the first
            // of the two crypto-method arguments; the second stays Key.
            return RequestManager.SendRequest<CreatePasswordResponse>("OP0125", requestDictionary, RequestResponseCryptoKeyMethod.ClearText, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Takes the same OneTimePasswordRequest as SubmitOneTimePassword but uses the fixed opcode
        /// OP0135 instead of a per-type lookup, and returns its own response type.
        /// </summary>
        public Task<GatewayClientResponse<OneTimePasswordForgotUsernameResponse>> SubmitOneTimePasswordForgotUsername(OneTimePasswordRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<OneTimePasswordForgotUsernameResponse>("OP0135", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<ResetPasswordResponse>> ResetPassword(ResetPasswordRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // Same flow as SetPassword, differing only in the opcode OP0142 and the request and
            // response types.
            return RequestManager.SendRequest<ResetPasswordResponse>("OP0142", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

    }
}
