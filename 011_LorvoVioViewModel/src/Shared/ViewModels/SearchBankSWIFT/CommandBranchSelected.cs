/*
 * Writes the tapped list item into the form field the search was opened with, then closes the
 * search screen.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT
{
    /// <summary>
    /// Puts the branch tapped into the field that opened the search, and closes it.
    /// </summary>
    public class CommandBranchSelected : CommandBaseAsynchronous
    {
        private readonly SearchBankSWIFTViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandBranchSelected(SearchBankSWIFTViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // With "as", a parameter that is not a ListItemBeneficiaryBank sets the field to null.
            _viewModel.Parameter.SelectedBank.Value = parameter as ListItemBeneficiaryBank;
            // It closes with no result, and the caller reads the choice from the field it passed
            // in.
            await _navigationService.Close(_viewModel);
        }
    }
}
