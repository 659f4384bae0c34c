/*
 * Saves the user's chosen OTP setting type and then opens the success screen. The command listens
 * to the view model's property changes, so it stays disabled until the selected type differs from
 * the original one.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using MvvmCross.Navigation;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.OtpManagement
{
    public class CommandUpdate : CommandBaseActivityIndicatorAsync
    {
        private readonly OtpManagementViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        public CommandUpdate(OtpManagementViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(viewModel.SelectedOtpSettingType))
                {
                    // Going back to the original type disables the command again, so only a real
                    // change can be submitted.
                    IsEnabled = viewModel.SelectedOtpSettingType != _viewModel.OriginalOtpSettingType;
                }
            };
            // Starts disabled because nothing has changed yet, and the handler only reacts to
            // later changes.
            IsEnabled = false;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.OtpManagement.UpdateOtpSettings(_viewModel.SelectedOtpSettingType);

            // Navigation runs only after the update's task completes, so an update that throws
            // never reaches the success screen.
            await _navigationService.Navigate<SuccessViewModel>();
        }
    }
}
