/*
 * Declares the asynchronous calls behind user authorisation: debit card digit challenges, account
 * checks, username and password setup, one-time passwords, security questions and terms. Several
 * calls take a UserAuthorizationType next to the request, so one method serves more than one
 * authorisation kind. Each result is wrapped in GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IUserAuthorization
	{
		Task<GatewayClientResponse<GetDebitCardRandomDigitsResponse>> GetDebitCardRandomDigits();
		/// <summary>
		/// Takes a UserAuthorizationType as a second argument. The one-time-password verify, submit
		/// and resend calls take one too.
		/// </summary>
		Task<GatewayClientResponse<VerifyAccountDetailsResponse>> VerifyAccountDetails(VerifyAccountDetailsRequest request, UserAuthorizationType userAuthorizationType);
		Task<GatewayClientResponse<CheckUsernameResponse>> CheckUsername(CheckUsernameRequest request);
		Task<GatewayClientResponse<SetPasswordResponse>> SetPassword(SetPasswordRequest request);
		/// <summary>
		/// Returns VerifyOneTimePasswordResponse, a parent namespace OneTimePasswordResponse;
		/// SubmitOneTimePassword returns the UserAuthorization one of that name, so namespaces are
		/// written out.
		/// </summary>
		Task<GatewayClientResponse<VerifyOneTimePasswordResponse>> VerifyOneTimePasswordDetails(VerifyOneTimePasswordRequest request, UserAuthorizationType userAuthorizationType);
		/// <summary>
		/// Qualified with UserAuthorization because RequestResponseDto also has a
		/// OneTimePasswordResponse, which ResendOneTimePassword returns.
		/// </summary>
		Task<GatewayClientResponse<RequestResponseDto.UserAuthorization.OneTimePasswordResponse>> SubmitOneTimePassword(OneTimePasswordRequest request, UserAuthorizationType userAuthorizationType);
		/// <summary>
		/// Uses the same OneTimePasswordRequest as SubmitOneTimePassword but takes no
		/// UserAuthorizationType and returns its own response type.
		/// </summary>
		Task<GatewayClientResponse<OneTimePasswordForgotUsernameResponse>> SubmitOneTimePasswordForgotUsername(OneTimePasswordRequest request);
		/// <summary>
		/// Returns the parent namespace OneTimePasswordResponse, the base of VerifyOneTimePasswordDetails' type.
		/// </summary>
		Task<GatewayClientResponse<RequestResponseDto.OneTimePasswordResponse>> ResendOneTimePassword(ResendOneTimePasswordRequest request, UserAuthorizationType userAuthorizationType);
		Task<GatewayClientResponse<SetSecurityQuestionsAnswersResponse>> SetSecurityQuestionsAnswers(SetSecurityQuestionsAnswersRequest request);
		Task<GatewayClientResponse<RegistrationTermsAndConditionsResponse>> GetRegistrationTermsAndConditions();
		/// <summary>
		/// The only member with an Async suffix, though every member here returns a Task.
		/// </summary>
		Task<GatewayClientResponse<CreatePasswordResponse>> CreatePasswordAsync(CreatePasswordRequest request);
		/// <summary>
		/// CreatePasswordAsync, SetPassword and ResetPassword each have their own request and
		/// response types.
		/// </summary>
		Task<GatewayClientResponse<ResetPasswordResponse>> ResetPassword(ResetPasswordRequest request);
	}
}
