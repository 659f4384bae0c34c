/*
 * Five plain string properties; DefaultFlag is a string rather than a bool, so its allowed values
 * are not enforced here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class DefaultAccount
    {
        public string AccountNumber { get; set; }

        public string BranchCode { get; set; }

        public string CustomerId { get; set; }

        public string DefaultFlag { get; set; }

        public string ActivityId { get; set; }
    }
}
