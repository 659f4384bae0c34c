/*
 * Screen model for verifying an account by card or account details. The form is built by a fixed
 * list of field creators. CreateForm clears it, and each creator then decides, from the chosen
 * identification type and the country customisation, whether to create or destroy its field. The
 * getters read the entered values for the continue command. They return null where a field is
 * absent.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Customisation;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using System.Collections.Generic;
using System.Windows.Input;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification
{
    public class VerificationViewModel : UserAuthorizationViewModel
    {
        private FormField _accountIdentificationMechanism;
        private FormField _accountNumber;
        /// <summary>
        /// Card-number display settings; they are bindable so the card field's length, instructions
        /// and placeholder can change along with the form.
        /// </summary>
        private int _cardNumberDigitLength;
        private string _cardNumberEntryInstructions;
        private string _cardNumberPlaceholder;
        private FormField _cardNumber;
        private FormField _cardExpiryDate;
        private FormField _cardVerificationValue;
        private FormField _branch;
        private ICommand _SelectBranchCommand;

        /// <summary>
        /// The creators run in list order on every rebuild, which sets the order in which fields
        /// are created.
        /// </summary>
        private readonly List<FieldCreatorBase> _formFieldCreators;

        public Form Form { get; private set; }
        public FormField AccountIdentificationMechanism { get => _accountIdentificationMechanism; set => SetProperty(ref _accountIdentificationMechanism, value); }
        public FormField AccountNumber { get => _accountNumber; set => SetProperty(ref _accountNumber, value); }
        public int CardNumberDigitLength { get => _cardNumberDigitLength; set => SetProperty(ref _cardNumberDigitLength, value); }
        public string CardNumberEntryInstructions { get => _cardNumberEntryInstructions; set => SetProperty(ref _cardNumberEntryInstructions, value); }
        public string CardNumberPlaceholder { get => _cardNumberPlaceholder; set => SetProperty(ref _cardNumberPlaceholder, value); }
        public FormField CardNumber { get => _cardNumber; set => SetProperty(ref _cardNumber, value); }
        public FormField CardExpiryDate { get => _cardExpiryDate; set => SetProperty(ref _cardExpiryDate, value); }
        public FormField CardVerificationValue { get => _cardVerificationValue; set => SetProperty(ref _cardVerificationValue, value); }
        public FormField Branch { get => _branch; set => SetProperty(ref _branch, value); }
        public override int CurrentStep => ParameterUserAuthorization.VerificationStep;
        /// <summary>
        /// Lets the user change the identification type; see CommandSelectVerificationType for how
        /// the form is then rebuilt.
        /// </summary>
        public ICommand SelectVerificationTypeCommand { get; }
        public ICommand SelectBranchCommand { get => _SelectBranchCommand; set => SetProperty(ref _SelectBranchCommand, value); }

        public VerificationViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
            Form = new Form();
            _formFieldCreators = new List<FieldCreatorBase>()
            {
                new FieldCreatorAccountIdentificationMechanism(this),
                new FieldCreatorAccountNumber(this),
                new FieldCreatorBranch(this, navigationService),
                new FieldCreatorCardDetails(this),
                new FieldCreatorCardNumber(this),
            };
            // The initial build passes no type, so each creator decides from the country
            // customisation alone.
            CreateForm(null);

            SelectVerificationTypeCommand = new CommandSelectVerificationType(this, navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        internal void CreateForm(AccountIdentificationType? accountIdentificationType)
        {
            // Fields are cleared before the creators run so a rebuild does not keep fields from
            // the previous type.
            Form.ClearFields();
            foreach (FieldCreatorBase formFieldCreator in _formFieldCreators)
            {
                if (formFieldCreator.MustCreate(accountIdentificationType, StateModel.CountryCustomisation))
                    formFieldCreator.Create();
                else
                    formFieldCreator.Destroy();
            }
        }

        /// <summary>
        /// The null-conditional yields null when CardNumber is null; the next two getters follow
        /// the same pattern.
        /// </summary>
        internal string GetCardNumber() => CardNumber?.GetValueAsString();

        internal string GetCardExpirtyDate() => CardExpiryDate?.GetValueAsString();

        internal string GetCardVerificationValue() => CardVerificationValue?.GetValueAsString();

        /// <summary>
        /// Returns the Code of the BankBranch held in the selected item's Tag. It returns null when
        /// there is no branch field or its value is not a ListItem.
        /// </summary>
        internal string GetBranch()
        {
            if (Branch is FormField formField)
            {
                if (formField.Value is ListItem listItem)
                {
                    return (listItem.Tag as BankBranch).Code;
                }
            }

            return null;
        }

        /// <summary>
        /// Requires the mechanism field to hold a ListItem whose Tag is an
        /// AccountIdentificationType.
        /// </summary>
        internal AccountIdentificationType GetAccountIdentificationMechanism()
            => (AccountIdentificationType)(AccountIdentificationMechanism.Value as ListItem).Tag;
    }
}
