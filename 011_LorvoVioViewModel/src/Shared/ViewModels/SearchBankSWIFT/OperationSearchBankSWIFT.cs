using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT
{
    /// <summary>
    /// Asks the bank for the branches of the bank with a SWIFT code; Branches stays null when the
    /// search fails.
    /// </summary>
    public class OperationSearchBankSWIFT : OperationBaseAsynchronous
    {
        private readonly string _swiftCode;

        public List<BankBranch> Branches { get; private set; }

        public OperationSearchBankSWIFT(string swiftCode)
        {
            _swiftCode = swiftCode;
            ShowActivityIndicator = true;
        }

        public override async Task ExecuteImplementationAsync()
        {
            Branches = await new Bank().ListForSwiftCode(_swiftCode);
        }
    }
}
