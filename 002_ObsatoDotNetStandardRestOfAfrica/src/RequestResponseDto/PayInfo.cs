/*
 * Holds seven strings (PayId, PayNckNam, BeneNam, MkdActNo, ActNo, Addr, Cntry) plus a nested
 * BeneficiaryBankInformation in BeneBank; nothing here links MkdActNo to ActNo.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class PayInfo
    {
        public string PayId { get; set; }

        public string PayNckNam { get; set; }

        public string BeneNam { get; set; }

        public string MkdActNo { get; set; }

        public string ActNo { get; set; }

        public string Addr { get; set; }

        public string Cntry { get; set; }

        public BeneficiaryBankInformation BeneBank { get; set; }
    }
}
