/*
 * Names the authorization flow in progress; None is 0, the default.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
  public enum UserAuthorizationType
  {
    None = 0,
    Registration,
    ForgotPassword,
    ForgotUsername,
  }
}
