/*
 * Username, Password and IsRvmp are all strings; IsRvmp is text, not a bool.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class LoginRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string IsRvmp { get; set; }
    }
}
