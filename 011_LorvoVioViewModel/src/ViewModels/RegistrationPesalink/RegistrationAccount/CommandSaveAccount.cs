/*
 * Saves the chosen account during registration. The form is validated first. The selected list
 * item's account is then written to the model, validated with the primary-account flag and
 * confirmed, and finally the success screen opens.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.Success;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink.RegistrationAccount
{
    internal class CommandSaveAccount : CommandBaseActivityIndicatorAsync
    {
        // MARK: Constants
        private readonly IMvxNavigationService _navigationService;
        private readonly RegistrationAccountViewModel _viewModel;

        public CommandSaveAccount(RegistrationAccountViewModel viewModel,
                                  IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        // MARK: Public Methods
        public override bool MayContinueWithExecute()
        {
            // The validation message is discarded, and only IsValid decides the result, so an
            // empty required account field makes this return false.
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The field's value is cast to ListItemAccount, so whatever sets the field has to
            // store that type or the cast throws.
            _viewModel.Parameter.Model.SelectedAccount = ((ViewModel.Shared.ViewModels.SharedAccountSelector.ListItemAccount)_viewModel.Account.Value).Account;

            // ValidateAccount is awaited before ConfirmAccount, so an exception in validation
            // stops the command before confirmation and navigation.
            await _viewModel.Parameter.Model.ValidateAccount(_viewModel.IsPrimaryAccount);
            await _viewModel.Parameter.Model.ConfirmAccount();
            await _navigationService.Navigate<SuccessViewModel, ParameterRegistrationPesalink>(_viewModel.Parameter);
        }
    }
}
