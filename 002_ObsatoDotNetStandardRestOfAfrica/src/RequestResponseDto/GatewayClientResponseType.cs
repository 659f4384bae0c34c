/*
 * Names the kinds of gateway result a caller may need to act on. Undefined is 0, the value of an
 * unset field, and the other members count up from 1 in declared order, so inserting one renumbers
 * every member after it.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
  public enum GatewayClientResponseType
  {
    Undefined = 0,
    PaymentOneTimePassword,
    ForgotPasswordOneTimePassword,
    RegistrationOneTimePassword,
    ForgotUsernameOneTimePassword,
    AccountHolderPortfolio,
    TermsAndConditionsApproval,
    NonTransactionalOneTimePassword,
    SpecialQuestionAnswer,
    LoginSuccessful
  }
}
