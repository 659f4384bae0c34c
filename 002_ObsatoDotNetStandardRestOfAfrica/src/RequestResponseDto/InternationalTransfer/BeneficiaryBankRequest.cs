/*
 * Five settable strings sent together; any of them may be left null, since nothing here requires
 * or checks them.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer
{
    public class BeneficiaryBankRequest
    {
        public string SwCde { get; set; }
        public string Cnt { get; set; }
        public string City { get; set; }
        public string BkNm { get; set; }
        public string BrnNam { get; set; }
    }
}
