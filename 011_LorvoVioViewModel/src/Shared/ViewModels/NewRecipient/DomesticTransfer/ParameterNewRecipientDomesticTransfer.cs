/*
 * Carries the new recipient's data from the caller through BeneficiaryNewViewModel to the next
 * step. Transfer type, transaction type and country list are fixed at construction, while Prepare
 * and CommandContinue fill the settable values before the parameter goes to its own continue
 * command.
 */
using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using Obsato.DotNetStandard.DataTypes.Annotations;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer
{
    public class ParameterNewRecipientDomesticTransfer : ParameterNewRecipientBase
    {
        public string AccountNumber { get; set; }
        public string Name { get; set; }
        public string BankCode { get; set; }
        public string BranchCode { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        [CanBeNull]
        public ListItem Country { get; set; }

        public BranchLookupMode BranchLookupMode { get; set; }

        /// <summary>
        /// Set by CommandValidateBankBranch or from a SWIFT selection, and cleared while a typed
        /// code is being checked.
        /// </summary>
        [CanBeNull]
        public BankBranch Bank { get; set; }

        /// <summary>
        /// When set, its codes override every other source in CommandContinue.
        /// </summary>
        [CanBeNull]
        public BankBranch Branch { get; set; }

        internal TransferDomesticOnceOffType TransferType { get; }
        internal string TransactionType { get; }

        [CanBeNull]
        internal List<Country> CountryList { get; }

        /// <summary>
        /// Filled only for not-on-us transfers that used the branch lookup.
        /// </summary>
        internal InstantPaymentDetails InstantPaymentDetails { get; set; }

        public ParameterNewRecipientDomesticTransfer(TransferDomesticOnceOffType transferType, string transactionType, [CanBeNull] List<Country> countryList, ContainingFlow containingFlow, CommandBase continueCommand)
            : base(containingFlow, continueCommand)
        {
            TransferType = transferType;
            TransactionType = transactionType;
            CountryList = countryList;
        }
    }
}
