/*
 * Navigates to the employer search page, passing the view model's current employer field; the
 * command itself reads no result and changes nothing.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Opens the employer search, which puts the employer chosen into the employer field.
    /// </summary>
    public class CommandEmployerSearch : CommandBaseAsynchronous
    {
        private readonly LoanTopupCalculationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandEmployerSearch(LoanTopupCalculationViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // EmployerField is read at each run, so while the loan is in the Prequalified flow it
            // is null and the search page receives null.
            await _navigationService.Navigate<SearchEmployerViewModel, FormField>(_viewModel.EmployerField);
        }
    }
}
