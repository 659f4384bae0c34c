/*
 * Lets the user pick an identification type. It builds a list of the country's allowed types,
 * labels each one from localised resources, and opens the shared item selector. The chosen item is
 * then written back into the personal-details view model together with its label and placeholder.
 */
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.PersonalDetails
{
    internal class CommandSelectIdType : CommandBaseAsynchronous
    {
        private readonly PersonalDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandSelectIdType(
            PersonalDetailsViewModel viewModel,
            IMvxNavigationService navigationService)
            : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public async override Task ExecuteImplementationAsync(object parameter)
        {
            var idTypes = new List<ListItem>();
            foreach (var idType in StateModel.CountryCustomisation.SecurityAccountHolderIdentificationTypes)
            {
                // The resource key is "ModelSecurity" followed by the enum name, so
                // SANationalIdentityDocument looks up "ModelSecuritySANationalIdentityDocument".
                var label = Resources.ResourceManager.GetString($"ModelSecurity{idType.ToString()}");
                idTypes.Add(new ListItem(label, idType, string.Empty));
            }
            var parameterSharedItemSelector = new ParameterSharedItemSelector { Items = idTypes };

            var itemSelectorResult = await _navigationService.Navigate<ViewModel.Shared.ViewModels.SharedItemSelector.SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterSharedItemSelector);
            // A null result leaves every view-model value as it was.
            if (itemSelectorResult != null)
            {
                _viewModel.IdentificationType.Value = itemSelectorResult;
                // The chosen type's label doubles as the caption of the number field.
                _viewModel.IdentificationNumberLabel = itemSelectorResult.Label;
                _viewModel.IsIdentificationTypeSelected = true;

                // The special placeholder applies only to this one type when the country code is
                // "SC".
                if ((Model.Customisation.AccountHolderIdentificationType)itemSelectorResult.Tag == Model.Customisation.AccountHolderIdentificationType.SANationalIdentityDocument
                    && StateModel.CountryCustomisation.ISOCountryCode == "SC")
                {
                    _viewModel.IdentificationNumberPlaceholder = Resources.PersonalDetailsNINPlaceholderText;
                }
                else
                {
                    // Cleared so that a placeholder from an earlier choice does not remain after
                    // switching type.
                    _viewModel.IdentificationNumberPlaceholder = null;
                }
            }
        }
    }
}
