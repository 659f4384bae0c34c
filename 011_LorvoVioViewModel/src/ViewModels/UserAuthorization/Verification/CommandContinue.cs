/*
 * Submits the verification form. The command's guard validates the form, and its body makes sure a
 * gateway session exists, sends the entered details to the user authorisation model, requests a
 * one-time password and then moves the flow on. Each step is awaited in turn, so a failure in one
 * stops the later ones.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.IoC;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    public class CommandContinue : CommandBaseActivityIndicatorAsync {
        private readonly VerificationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(VerificationViewModel viewModel, IMvxNavigationService navigationService) {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute() {
            // Validate refreshes the form's validity; its message output is discarded and only
            // IsValid decides whether execution proceeds.
            _viewModel.Form.Validate(out string _);

            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter) {
            if (!StateModel.Application.GatewaySessionEstablished) await StateModel.Application.EstablishGatewaySessionAsync();

            // Card identification sends only the card number; any other mechanism sends account
            // number, card number, expiry date, verification value and branch.
            if (_viewModel.GetAccountIdentificationMechanism() == AccountIdentificationType.Card) {
                await _viewModel.ParameterUserAuthorization.UserAuthorisation.VerifyDetails(_viewModel.GetCardNumber());
            } else {
                await _viewModel.ParameterUserAuthorization.UserAuthorisation.VerifyDetails
                    (_viewModel.AccountNumber.GetValueAsString(),
                        _viewModel.GetCardNumber(),
                        _viewModel.GetCardExpirtyDate(),
                        _viewModel.GetCardVerificationValue(),
                        _viewModel.GetBranch()
                    );
            }

            await _viewModel.ParameterUserAuthorization.UserAuthorisation.VerifyOneTimePassword();
            await NavigationHelper.ContinueAuthorizationFlow(_viewModel, _navigationService);
        }
    }
}
