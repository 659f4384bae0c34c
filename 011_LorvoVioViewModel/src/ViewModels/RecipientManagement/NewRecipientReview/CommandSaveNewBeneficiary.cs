/*
 * Saves the reviewed beneficiary, reloads the recipient list and then shows the success screen.
 * Each step is awaited in order, so an exception from saving skips both the reload and the success
 * screen.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview
{
    public class CommandSaveNewBeneficiary : CommandBaseActivityIndicatorAsync
    {
        readonly NewRecipientReviewViewModel _viewModel;
        readonly IMvxNavigationService _navigationService;

        public CommandSaveNewBeneficiary(NewRecipientReviewViewModel recipientManagementLandingViewModel, IMvxNavigationService navigationService)
        {
            _viewModel = recipientManagementLandingViewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.RecipientManagement.SaveNewBeneficiary();
            // The list is reloaded only after the save has completed.
            await _viewModel.Parameter.RecipientManagement.GetRecipientList();
            // The success screen receives two resource strings: the new-recipient text and the
            // general recipient-management text.
            await _navigationService.Navigate<SuccessViewModel, ParameterRecipientManagentSuccess>(new ParameterRecipientManagentSuccess(Resources.NewRecipientSuccessText, Resources.RecipientManagementSuccessText));
        }
        
    }
}
