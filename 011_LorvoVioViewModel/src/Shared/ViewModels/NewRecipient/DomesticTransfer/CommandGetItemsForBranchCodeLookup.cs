using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer
{
    /// <summary>
    /// Opens the branch code lookup for one row of the recipient form and writes the chosen
    /// branch back: its SWIFT code for the bank row, its code for the branch row.
    /// </summary>
    public class CommandGetItemsForBranchCodeLookup : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly BranchLookupMode _branchLookupMode;

        public CommandGetItemsForBranchCodeLookup(BeneficiaryNewViewModel viewModel, IMvxNavigationService navigationService, BranchLookupMode branchLookupMode) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _branchLookupMode = branchLookupMode;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var result = await _navigationService.Navigate<BranchCodeLookUpViewModel, ParameterNewRecipientDomesticTransfer, ListItem>(_viewModel.Parameter);

            // A dismissed lookup leaves the row as it was.
            if (result?.Tag is BankBranch branch)
            {
                if (_branchLookupMode == BranchLookupMode.SwiftCode)
                {
                    // A bank from the lookup is one the bank knows, so the code needs no check.
                    _viewModel.Parameter.Bank = branch;
                    _viewModel.BankSwiftCode.Value = branch.SWIFTCode;
                    _viewModel.BankLookupDetails.IsValid = true;
                }
                else
                {
                    // Set as the explicit branch, whose codes the continue step uses last.
                    _viewModel.Parameter.Branch = branch;
                    _viewModel.BranchCode.Value = branch.Code;
                }
            }
        }
    }
}
