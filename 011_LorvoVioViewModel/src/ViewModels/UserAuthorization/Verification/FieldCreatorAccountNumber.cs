/*
 * Field creator for the account number. MustCreate is true only when the chosen type is Account,
 * so a null or Card choice builds no field.
 */
using LorvoVio.Model.Customisation;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class FieldCreatorAccountNumber : FieldCreatorBase {
        public FieldCreatorAccountNumber(VerificationViewModel viewMode) : base(viewMode) { }

        public override bool MustCreate(AccountIdentificationType? accountIdentificationType, CountryCustomisation countryCustomisation) {
            return accountIdentificationType.HasValue && accountIdentificationType.Value == AccountIdentificationType.Account;
        }

        public override void Create() {
            // A new field replaces any earlier one and is required, with its own message, before
            // the form counts as valid.
            ViewModel.AccountNumber = new FormField();
            ViewModel.AccountNumber.AddValidation(new FormFieldValidationRequired(Resources.VerificationAccountNumberRequiredText));
            ViewModel.Form.AddField(ViewModel.AccountNumber);
        }

        public override void Destroy() {
            ViewModel.AccountNumber = null;
        }
    }
}
