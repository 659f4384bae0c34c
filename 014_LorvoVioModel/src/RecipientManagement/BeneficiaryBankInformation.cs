/*
 * Copies a gateway bank-detail object into a model whose twelve string properties can be set only
 * from inside the class. The public PopulateFromResponse ignores a null input and otherwise passes
 * the object to a private helper, which casts it back to the gateway type and copies one field
 * into each property.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.RecipientManagement
{
    public class BeneficiaryBankInformation
    {
        #region Public Properties

        public string BankName { get; private set; }
        public string SWIFTCode { get; private set; }
        public string Address { get; private set; }
        public string Country { get; private set; }
        public string BranchName { get; private set; }
        public string ClearingCode { get; private set; }
        public string ClearingNetworkCode { get; private set; }
        public string TransferChannel { get; private set; }
        public string CountryCode { get; private set; }
        public string City { get; private set; }
        public string BranchCode { get; private set; }
        public string BankCode { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// The parameter type is written out in full because this model class has the same name as
        /// the gateway type. A null argument changes nothing, so on a new instance every property
        /// stays null, and on a reused one it keeps the values from the previous call.
        /// </summary>
        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryBankInformation beneficiaryBankInformation)
        {            
            if (beneficiaryBankInformation != null)
            {
                PopulateDetailsFromResponse(beneficiaryBankInformation);
            }          
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Takes object, so the cast on the next line throws InvalidCastException for anything
        /// other than the gateway BeneficiaryBankInformation. Its one caller passes only that type,
        /// after checking it is not null.
        /// </summary>
        private void PopulateDetailsFromResponse(object objectBankInformation)
        {
            Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryBankInformation beneficiaryBankInformation = (Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryBankInformation)objectBankInformation;

            // Values are copied as they are, null included, with no trimming or validation, so a
            // missing gateway field becomes a null property here.
            BankName = beneficiaryBankInformation.BnkNam;
            SWIFTCode = beneficiaryBankInformation.SwftCde;
            Address = beneficiaryBankInformation.Addr;
            Country = beneficiaryBankInformation.Cntry;
            BranchName = beneficiaryBankInformation.BrnchNam;
            ClearingCode = beneficiaryBankInformation.ClrCode;
            ClearingNetworkCode = beneficiaryBankInformation.ClrNetCode;
            TransferChannel = beneficiaryBankInformation.TrnsferChanl;
            CountryCode = beneficiaryBankInformation.CtrCde;
            City = beneficiaryBankInformation.City;
            BranchCode = beneficiaryBankInformation.BrnchCde;
            BankCode = beneficiaryBankInformation.BnkCde;
        }
        #endregion
    }
}
