/*
 * Finishes account deregistration by confirming the account chosen during initialisation, then
 * opening the registration success screen with the same parameter. Navigation waits for
 * ConfirmAccount to complete. An exception there stops the command before the success screen
 * opens.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using LorvoVio.Presentation.Executables;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.Success;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink.DeregistrationAccount
{
    internal class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly DeregistrationAccountViewModel _viewModel;

        public CommandContinue(DeregistrationAccountViewModel viewModel, 
                                IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        // MARK: Public Methods
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.Model.ConfirmAccount();
            await _navigationService.Navigate<SuccessViewModel, ParameterRegistrationPesalink>(_viewModel.Parameter);
        }
    }
}
