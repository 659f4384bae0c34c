/*
 * Field creator for the identification mechanism choice. MustCreate returns true for any type,
 * null included, so every form build gets a fresh required field added to Form, and Destroy clears
 * the view model property.
 */
using LorvoVio.Model.Customisation;
using static LorvoVio.ViewModel.Resources.ViewModelResources;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class FieldCreatorAccountIdentificationMechanism : FieldCreatorBase {
        public FieldCreatorAccountIdentificationMechanism(VerificationViewModel viewModel) : base(viewModel) {
        }

        public override bool MustCreate(AccountIdentificationType? accountIdentificationType,
            CountryCustomisation countryCustomisation) {
            return true;
        }

        public override void Create() {
            ViewModel.AccountIdentificationMechanism = new FormField();
            ViewModel.AccountIdentificationMechanism.AddValidation(new FormFieldValidationRequired(RequiredMessage));
            ViewModel.Form.AddField(ViewModel.AccountIdentificationMechanism);
        }

        public override void Destroy() {
            // Only the property is cleared; the field is not removed from Form here.
            ViewModel.AccountIdentificationMechanism = null;
        }
    }
}
