using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT
{
    /// <summary>
    /// A bank branch found by SWIFT code; the branch itself is read back from Branch.
    /// </summary>
    public class ListItemBeneficiaryBank
    {
        public BankBranch Branch { get; }

        public string SWIFTCode => Branch.SWIFTCode;
        public string BankName => Branch.BankName;
        public string BranchName => Branch.Name;
        public string BranchCode => Branch.Code;
        public string City => Branch.City;

        /// <summary>
        /// The code and the branch, as the search lists them.
        /// </summary>
        public string Line1 => $"{SWIFTCode} - {BranchName}";

        /// <summary>
        /// The line under the branch name: the bank, then its address.
        /// </summary>
        public string Line2 => string.IsNullOrWhiteSpace(Branch.Address) ? Branch.BankName : $"{Branch.BankName}, {Branch.Address}";

        public ListItemBeneficiaryBank(BankBranch branch)
        {
            Branch = branch;
        }

        /// <summary>
        /// The SWIFT code, as the field holding this item shows it.
        /// </summary>
        public override string ToString() => SWIFTCode;
    }
}
