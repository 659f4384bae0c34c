/*
 * Pairs an EmployerNm string with an EmployerID string, neither validated.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class Employer
    {
        public string EmployerNm { get; set; }

        public string EmployerID { get; set; }
    }
}
