using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep3;
using LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment
{
    /// <summary>
    /// Navigation parameter shared by the beneficiary steps; each step stores what it collected in
    /// its own step property.
    /// </summary>
    public class ParameterBeneficiaryNew : ParameterNewRecipientBase
    {
        /// <summary>
        /// If the transfer is an international transfer
        /// </summary>
        public bool IsInternationalTransfer { get; }
        
        /// <summary>
        /// Indicates the first step of Beneficiary New, used to save the information entered in the first
        /// step, when pagination exists.
        /// </summary>
        public ParameterBeneficiaryNewStep1 InternationalPaymentRecipientNewStep1 { get; set; }
        
        /// <summary>
        /// Indicates the second step of Beneficiary New, used to save the information entered in the second
        /// step, when pagination exists.
        /// </summary>
        public ParameterBeneficiaryNewStep2 InternationalPaymentRecipientNewStep2 { get; set; }
        
        /// <summary>
        /// Indicates the third step of Beneficiary New, used to save the information entered in the third
        /// step, when pagination exists.
        /// </summary>
        public ParameterBeneficiaryNewStep3 InternationalPaymentRecipientNewStep3 { get; set; }

        /// <summary>
        /// List of countries
        /// </summary>
        internal List<Country> CountryList { get; }
        
        /// <summary>
        /// Networks offered by CommandClearingNetwork; Step 2 shows its network field only when
        /// this list is not empty.
        /// </summary>
        internal IReadOnlyList<ClearingNetworkDetails> ClearingNetworks { get;  }

        /// <summary>
        ///  It enables the creation of beneficiaries for payments made through the RealTimeGrossSettlement
        ///  and InternationalPayment modules, allowing settings from the current module to be used to adapt the beneficiary creation.
        /// </summary>
        /// <param name="transferType">Type of transfer. Used to know if should used IT configurations </param>
        /// <param name="countryList">List of countries. Used to search the bank SWIFT codes.</param>
        /// <param name="containingFlow">Tells which flow is the request coming from</param>
        /// <param name="continueCommand">use only when all flow is finish</param>
        /// <param name="clearingNetworks">Clearing networks available for the beneficiary</param>
        public ParameterBeneficiaryNew(TransferType transferType, 
            List<Country> countryList, 
            ContainingFlow containingFlow, 
            CommandBase continueCommand,
            IReadOnlyList<ClearingNetworkDetails> clearingNetworks) 
            : base(containingFlow, continueCommand)
        {
            // Any transfer type other than International is handled as a RealTimeGrossSettlement
            // beneficiary.
            IsInternationalTransfer = transferType == TransferType.International;
            CountryList = countryList;
            ClearingNetworks = clearingNetworks;
        }
    }

    /// <summary>
    /// Values collected in the first step of the new beneficiary flow.
    /// </summary>
    public class ParameterBeneficiaryNewStep1
    {
        /// <summary>
        /// Indicates the “Beneficiary Name” field of Beneficiary New in Step 1, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string BeneficiaryName { get; set; }
        
        /// <summary>
        /// Indicates the “Country” field of Beneficiary New in Step 1, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public ListItem Country { get; set; }
        
        /// <summary>
        /// Indicates the “City” field of Beneficiary New in Step 1, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string City { get; set; }
        
        /// <summary>
        /// Indicates the “Address1” field of Beneficiary New in Step 1, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string Address1 { get; set; }
        
        /// <summary>
        /// Indicates the “Address2” field of Beneficiary New in Step 1, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string Address2 { get; set; }
    }

    /// <summary>
    /// Values collected in the second step; ClearingNetwork and ClearingCode stay null when their
    /// fields are not shown.
    /// </summary>
    public class ParameterBeneficiaryNewStep2
    {
        /// <summary>
        /// Indicates the type of account number of Beneficiary New in Step 2, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// IBAN Account or Non-Ibna Account
        /// </summary>
        public AccountNumberType AccountNumberType { get; set; }
        
        /// <summary>
        /// Indicates the value of the account number of Beneficiary New in Step 2, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string AccountIBAN { get; set; }

        /// <summary>
        /// Indicates the “ClearingNetwork” field of Beneficiary New in Step 2, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string ClearingNetwork { get; set; }
        
        /// <summary>
        /// Indicates the “ClearingCode” field of Beneficiary New in Step 2, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string ClearingCode { get; set; }
    }

    /// <summary>
    /// Values collected in the third step, including bank codes for local urgent transfers.
    /// </summary>
    public class ParameterBeneficiaryNewStep3
    {
        /// <summary>
        /// Indicates the data of the beneficiary bank of Beneficiary New in Step 3, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public ListItemBeneficiaryBank BeneficiarySWIFTCode { get; set; }
        
        /// <summary>
        /// Set only when the beneficiary bank is in the app's own country, either from the branch
        /// lookup or from a bank search by city and bank name.
        /// </summary>
        public string LocalUrgentTransferBankCode { get; set; }
        
        public string LocalUrgentTransferBranchCode { get; set; }

        /// <summary>
        /// Indicates the data of the beneficiary bank of Beneficiary New in Step 3, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public ListItemBeneficiaryBank IntermediaryBankSWIFTCode { get; set; }

        /// <summary>
        /// Indicates the “ClearingCode” field of Beneficiary New in Step 3, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public string IntermediaryClearingCode { get; set; }

        /// <summary>
        /// Indicates the “ClearingNetwork” field of Beneficiary New in Step 3, step that defines the data of a 
        /// beneficiary when the user enters through the Manage Beneficiaries > Create New flow.
        /// </summary>
        public ListItem IntermediaryClearingNetworkDetails { get; set; }

        /// <summary>
        /// Indicates if the beneficiary data is valid and can continue to execute "Save" operations
        /// </summary>
        public bool MustSaveRecipient { get; set; }
    }
}
