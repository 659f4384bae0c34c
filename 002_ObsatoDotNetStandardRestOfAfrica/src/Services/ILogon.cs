/*
 * Asynchronous session calls: a handshake, password or fingerprint login, fingerprint registration
 * and removal, security answer and one-time password confirmation, terms acceptance and logout.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface ILogon
    {
        Task<GatewayClientResponse<HandshakeResponse>> Handshake(HandshakeRequest request);
        Task<GatewayClientResponse<AccountHolderResponse>> Login(LoginRequest request);
        /// <summary>
        /// VerifySecurityAnswer, AcceptTermsAndConditions, LoginWithFingerprint and
        /// ConfirmOneTimePassword all return AccountHolderResponse like Login, so callers read the
        /// same account holder type whichever route they take; AcceptTermsAndConditions takes no
        /// request.
        /// </summary>
        Task<GatewayClientResponse<AccountHolderResponse>> VerifySecurityAnswer(VerifySecurityAnswerRequest request);
        Task<GatewayClientResponse<AccountHolderResponse>> AcceptTermsAndConditions();
        Task<GatewayClientResponse<RegisterFingerprintResponse>> RegisterFingerprint(RegisterFingerprintRequest request);
        Task<GatewayClientResponse<UnregisterFingerprintResponse>> UnregisterFingerprint(UnregisterFingerprintRequest request);
        Task<GatewayClientResponse<AccountHolderResponse>> LoginWithFingerprint(LoginWithFingerprintRequest request);
        Task<GatewayClientResponse<LogoutResponse>> Logout();
        Task<GatewayClientResponse<AccountHolderResponse>> ConfirmOneTimePassword(ValidateOneTimePasswordRequest request);
    }
}
