/*
 * Lets the user choose how to identify their account and rebuilds the verification form for that
 * choice. It lists the identification types the country customisation allows and shows them in the
 * shared item selector. Once one is picked, it fetches debit card random digits when the country's
 * requirement uses them, then calls CreateForm and records the choice on the mechanism field.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using System.Collections.Generic;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class CommandSelectVerificationType : CommandBaseAsynchronous {
        private readonly VerificationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandSelectVerificationType(VerificationViewModel viewModel, IMvxNavigationService navigationService) : base(
            string.Empty) {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter) {
            var availableIdentificationMethods = new List<ListItem>();
            foreach (AccountIdentificationType identificationType in StateModel.CountryCustomisation.SecurityAccountIdentificationTypes) {

                // The label key is the prefix plus the enum name, so Card reads
                // VerificationSelectorAccountIdentificationTypeCard; a missing resource gives a
                // null label.
                string viewModelIdentificationType = Resources.ResourceManager.GetString($"VerificationSelectorAccountIdentificationType{identificationType}");
                availableIdentificationMethods.Add(new ListItem(viewModelIdentificationType, identificationType));
            }

            ParameterSharedItemSelector parameterSharedItemSelector = new ParameterSharedItemSelector {
                Items = availableIdentificationMethods
            };

            ListItem selectedIdentificationMethod = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterSharedItemSelector);

            // A null result means the selector closed without a choice, and the form is left as it
            // was.
            if (selectedIdentificationMethod != null) {
                AccountIdentificationType accountVerificationType = (AccountIdentificationType)selectedIdentificationMethod.Tag;
                // Random digits are fetched before CreateForm because the card number field builds
                // its placeholder from DebitCardRandomDigits when it is created.
                if (accountVerificationType == AccountIdentificationType.Account && (StateModel.CountryCustomisation.AccountIdentificationDataRequirement == AccountIdentificationDataRequirement.BranchCodeAndCardRandomDigits || StateModel.CountryCustomisation.AccountIdentificationDataRequirement == AccountIdentificationDataRequirement.CardRandomDigits)) {
                    await _viewModel.ParameterUserAuthorization.UserAuthorisation.GetDebitCardRandomDigits();
                }

                _viewModel.CreateForm(accountVerificationType);
                _viewModel.AccountIdentificationMechanism.Value = selectedIdentificationMethod;

            }
        }
    }
}
