/*
 * Field creator for the branch. It applies only to the Account type when the country requirement
 * includes a branch code, either BranchCodeAndCardRandomDigits or
 * BranchCodeAndCardExpiryDateAndCVV. Create adds a required branch field to the form, together
 * with the command that lets the user pick a branch.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Customisation;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class FieldCreatorBranch : FieldCreatorBase {
        private readonly IMvxNavigationService _navigationService;

        public FieldCreatorBranch(VerificationViewModel viewMode, IMvxNavigationService navigationService) : base(viewMode) {
            _navigationService = navigationService;
        }

        public override bool MustCreate(AccountIdentificationType? accountIdentificationType, CountryCustomisation countryCustomisation) {
            return accountIdentificationType.HasValue && accountIdentificationType.Value == AccountIdentificationType.Account &&
                   (countryCustomisation.AccountIdentificationDataRequirement ==
                            AccountIdentificationDataRequirement.BranchCodeAndCardRandomDigits ||
                        countryCustomisation.AccountIdentificationDataRequirement ==
                            AccountIdentificationDataRequirement.BranchCodeAndCardExpiryDateAndCVV);
        }

        public override void Create() {
            ViewModel.Branch = new FormField();
            ViewModel.Branch.AddValidation(new FormFieldValidationRequired(Resources.VerificationBranchRequiredText));
            ViewModel.Form.AddField(ViewModel.Branch);
            // The command is rebuilt on each Create because it is bound to this specific field
            // instance, which a later Create replaces.
            ViewModel.SelectBranchCommand = new CommandSelectBranch(ViewModel, ViewModel.Branch, _navigationService);
        }

        public override void Destroy() {
            // Only Branch is cleared; SelectBranchCommand keeps its last value.
            ViewModel.Branch = null;
        }
    }
}
