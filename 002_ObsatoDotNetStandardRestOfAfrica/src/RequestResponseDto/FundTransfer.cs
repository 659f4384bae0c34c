/*
 * Groups Country, ClearingNetwork and AccountType arrays with one RecipientInformation and one
 * bank record; IntBnkInfoLst reuses BeneficiaryBankInformation as an array, and every array stays
 * null until assigned.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class FundTransfer
    {
        public Country[] CnrLst { get; set; }

        public ClearingNetwork[] CleNetLst { get; set; }

        public AccountType[] AccTypLst { get; set; }

        public RecipientInformation BenInfo { get; set; }

        public BeneficiaryBankInformation BnkInfo { get; set; }

        public BeneficiaryBankInformation[] IntBnkInfoLst { get; set; }
    }
}
