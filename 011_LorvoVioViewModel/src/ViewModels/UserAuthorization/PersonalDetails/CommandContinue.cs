/*
 * Handles "continue" on the personal-details step by writing the entered identity data into the
 * shared authorisation model and choosing the next step. It first makes sure a gateway session
 * exists, then copies the identification type, number and date of birth, and sets the portfolio
 * type from the business-banking flag. Business users are verified by account number and branch,
 * sent a one-time password and moved on through the authorisation flow. Everyone else goes to the
 * verification screen with the same parameter object. Execution is allowed only once the form
 * validates.
 */
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification;
using MvvmCross.Navigation;
using System.Threading.Tasks;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.Model.Customisation;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.PersonalDetails
{
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly PersonalDetailsViewModel _viewModel;

        public CommandContinue(
            PersonalDetailsViewModel viewModel,
            IMvxNavigationService navigationService)
            : base(string.Empty)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Set up the gateway session before any model call below, since those calls rely on
            // it.
            if (!StateModel.Application.GatewaySessionEstablished)
                await StateModel.Application.EstablishGatewaySessionAsync();

            // The item's Tag holds the AccountHolderIdentificationType that CommandSelectIdType
            // stored when the user picked a type.
            var idType = _viewModel.IdentificationType.Value as ListItem;
            _viewModel.ParameterUserAuthorization.UserAuthorisation.SetAccountHolderDetails(
                (AccountHolderIdentificationType)idType.Tag,
                _viewModel.IdentificationNumber.GetValueAsString(),
                (System.DateTime) _viewModel.DateOfBirth.Value
                );

            // Must be set before the branch below, because the success screen later reads this
            // value to pick its text.
            _viewModel.ParameterUserAuthorization.UserAuthorisation.AccountPortfolioType = _viewModel.IsRegisteredForBusinessBanking
                    ? AccountPortfolioType.Business : AccountPortfolioType.Personal;

            if (_viewModel.IsRegisteredForBusinessBanking)
            {
                // Business verification sends only the account number and branch, and passes null
                // for every card detail.
                await _viewModel.ParameterUserAuthorization.UserAuthorisation.VerifyDetails(
                  accountNumber: _viewModel.AccountNumber.GetValueAsString(),
                  debitCardDigits: null,
                  debitCardExpiry: null,
                  debitCardVerificationValue: null,
                  branchCode: _viewModel.GetBranch());

                // The one-time password is requested only after the details call above completes.
                await _viewModel.ParameterUserAuthorization.UserAuthorisation.VerifyOneTimePassword();

                await NavigationHelper.ContinueAuthorizationFlow(_viewModel, _navigationService);
            }
            else
                await _navigationService.Navigate<VerificationViewModel, ParameterUserAuthorization>(_viewModel.ParameterUserAuthorization);
        }

        /// <summary>
        /// Validate is run for its side effect of refreshing validation state; IsValid is read only
        /// afterwards.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }
    }
}
