/*
 * Field creator for the card number, used for a Card choice and for an Account choice in countries
 * whose requirement asks for card random digits. MustCreate remembers the type it was given.
 * Create uses that type to pick the digit count, validation message, entry instructions and
 * placeholder. For Account, the placeholder comes from the debit card random digits held by the
 * user authorisation model.
 */
using System.Text;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Customisation;
using LorvoVio.ViewModel.Internal;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class FieldCreatorCardNumber : FieldCreatorBase {
        private AccountIdentificationType _accountIdentificationType;
        private string _cardNumberPlaceholder;

        public FieldCreatorCardNumber(VerificationViewModel viewMode) : base(viewMode) { }

        public override bool MustCreate(AccountIdentificationType? accountIdentificationType,
        CountryCustomisation countryCustomisation) {
            bool result = false;
            if (accountIdentificationType.HasValue) {
                // Create reads this stored value, so MustCreate must run before Create; a null
                // type leaves the previous value in place.
                _accountIdentificationType = accountIdentificationType.Value;
                if (accountIdentificationType.Value == AccountIdentificationType.Card) {
                    result = true;
                }
                else if (accountIdentificationType.Value == AccountIdentificationType.Account) {
                    result = countryCustomisation.AccountIdentificationDataRequirement ==
                             AccountIdentificationDataRequirement.CardRandomDigits ||
                             countryCustomisation.AccountIdentificationDataRequirement ==
                             AccountIdentificationDataRequirement.BranchCodeAndCardRandomDigits;
                }
            }

            return result;
        }

        public override void Create() {
            // Card expects 6 characters and Account 4; for example, the exact-length rule rejects
            // 5 characters for Card with the six-digit message.
            int cardDigitCount = _accountIdentificationType == AccountIdentificationType.Card ? 6 : 4;
            string errorMessage = cardDigitCount == 6
                ? Resources.VerificationCardNumberCharactersExactSixText
                : Resources.VerificationCardNumberCharactersExactFourText;

            ViewModel.CardNumber = new FormField();
            ViewModel.CardNumber.AddValidation(new FormFieldValidationRequired(Resources.VerificationCardNumberRequiredText));
            ViewModel.CardNumber.AddValidation(
                new FormFieldValidationCharactersExact(cardDigitCount, errorMessage));
            ViewModel.Form.AddField(ViewModel.CardNumber);

            ViewModel.CardNumberDigitLength = cardDigitCount;
            ViewModel.CardNumberEntryInstructions = _accountIdentificationType == AccountIdentificationType.Card
                ? Resources.VerificationCardNumberEntryInstructionsCreditCardText
                : Resources.VerificationCardNumberEntryInstructionsDebitCardText;
            // Only Account shows a placeholder; Card resets it to null so that an earlier Account
            // placeholder does not linger.
            if (_accountIdentificationType == AccountIdentificationType.Account) {
                ViewModel.CardNumberPlaceholder = FormatCardNumberPlaceholder();
            }
            else {
                ViewModel.CardNumberPlaceholder = null;
            }
        }

        public override void Destroy() {
            // Digit length, instructions and placeholder keep their last values; only the field is
            // cleared.
            ViewModel.CardNumber = null;
        }

        private string FormatCardNumberPlaceholder() {
            // The placeholder is built once per creator and cached, so later changes to
            // DebitCardRandomDigits are not reflected. Each digit string is appended through
            // UtilitiesStringBuilder.AppendString with a "|" separator argument.
            if (_cardNumberPlaceholder == null) {
                StringBuilder placeholder = new StringBuilder();
                foreach (string randomCardDigit in ViewModel.ParameterUserAuthorization.UserAuthorisation
                    .DebitCardRandomDigits) {
                    UtilitiesStringBuilder.AppendString(placeholder, randomCardDigit, "|");
                }

                _cardNumberPlaceholder = placeholder.ToString();
            }

            return _cardNumberPlaceholder;
        }
    }
}
