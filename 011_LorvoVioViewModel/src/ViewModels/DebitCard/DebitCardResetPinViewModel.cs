/*
 * Collects the card's full number and a new PIN typed twice, each field with its own rules, into
 * one Form. It then hands this view model to CommandResetPinDebitCard. MvvmCross calls Prepare
 * with the card being worked on before the screen is shown.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// A new four-digit PIN for the card, typed twice, with the card's full number as proof
    /// that the customer holds it.
    /// </summary>
    public class DebitCardResetPinViewModel : MvxViewModel<ParameterDebitCard>
    {
        public DebitCardResetPinViewModel(IMvxNavigationService navigationService)
        {
            // The card number needs three rules (required, digits only, exactly 16 characters),
            // and all three report the same message.
            CardNumber.AddValidation(new FormFieldValidationRequired(Resources.CardNumberValidationMessage));
            CardNumber.AddValidation(new FormFieldValidationDigits(Resources.CardNumberValidationMessage));
            CardNumber.AddValidation(new FormFieldValidationCharactersExact(16, Resources.CardNumberValidationMessage));
            // The PIN has the same three rules, with 4 as the exact length.
            NewPin.AddValidation(new FormFieldValidationRequired(Resources.PinDigitsValidationMessage));
            NewPin.AddValidation(new FormFieldValidationDigits(Resources.PinDigitsValidationMessage));
            NewPin.AddValidation(new FormFieldValidationCharactersExact(4, Resources.PinDigitsValidationMessage));
            // ConfirmNewPin gets no format rules of its own; it is only compared with NewPin's
            // value.
            ConfirmNewPin.AddValidation(new FormFieldValidationStringsDontMatch(NewPin, Resources.PinsDoNotMatchValidationMessage));
            Form.AddField(CardNumber);
            Form.AddField(NewPin);
            Form.AddField(ConfirmNewPin);
            // The command is built last, once the fields and Form are set up, and is given this
            // view model.
            CommandResetPinDebitCard = new CommandResetPinDebitCard(this, navigationService);
        }

        public ParameterDebitCard Parameter { get; private set; }

        public Form Form { get; } = new Form();

        public FormField CardNumber { get; } = new FormField();

        public FormField NewPin { get; } = new FormField();

        public FormField ConfirmNewPin { get; } = new FormField();

        public ICommand CommandResetPinDebitCard { get; }

        public override void Prepare(ParameterDebitCard parameter)
        {
            // Parameter stays null until MvvmCross calls Prepare.
            Parameter = parameter;
        }
    }
}
