using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Resources;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    /// <summary>
    /// Captures an airtime recipient: the network, the mobile number (the customer's own, locked,
    /// or one typed or picked from the phone's contacts) and the name to save it under. Where the
    /// country has a mobile wallet's number verified, Continue first looks up the name the network
    /// holds for it, and the customer's name for the recipient becomes its nickname.
    /// </summary>
    public class BuyAirtimeBeneficiaryNewViewModel : MvxViewModel<ParameterNewRecipientBuyAirtime>
    {
        private readonly IMvxNavigationService _navigationService;
        private FormField _nickname;
        private FormField _name;
        private bool _isNameEnabled;
        private IEnumerable<InputFormField> _referenceFields;
        private bool _mustSaveBeneficiary;
        private string _buttonPrimaryText;

        public string PageTitle => ResourcesSharedViewModelsNewRecipient.BuyAirtimeBeneficiaryNewTitle;

        public Form Form { get; } = new Form();

        public FormField Nickname
        {
            get => _nickname;
            private set => SetProperty(ref _nickname, value);
        }

        public FormField Name
        {
            get => _name;
            internal set => SetProperty(ref _name, value);
        }

        public bool IsNameEnabled
        {
            get => _isNameEnabled;
            private set => SetProperty(ref _isNameEnabled, value);
        }

        public FormField ServiceProvider { get; }

        public ICommand ServiceProviderCommand { get; }

        /// <summary>
        /// The mobile number's field, once a network is chosen.
        /// </summary>
        public IEnumerable<InputFormField> ReferenceFields
        {
            get => _referenceFields;
            private set => SetProperty(ref _referenceFields, value);
        }

        public ICommand InputFormFieldTappedCommand { get; }

        /// <summary>
        /// Offered when paying a number once; the customer's own number is not saved, and adding a
        /// recipient saves it anyway.
        /// </summary>
        public bool IsMustSaveBeneficiaryVisible => Parameter.ContainingFlow == ContainingFlow.OnceOff && Parameter.OwnMobileNumber == null;

        public bool MustSaveBeneficiary
        {
            get => _mustSaveBeneficiary;
            set => SetProperty(ref _mustSaveBeneficiary, value);
        }

        public string ButtonPrimaryText
        {
            get => _buttonPrimaryText;
            set => SetProperty(ref _buttonPrimaryText, value);
        }

        public ICommand ContinueCommand { get; }

        public ParameterNewRecipientBuyAirtime Parameter { get; private set; }

        public VerifyAndUpdateMobileNumberCoordinator VerifyAndUpdateMobileNumberCoordinator { get; }

        /// <summary>
        /// The network chosen, or null.
        /// </summary>
        internal Payee Payee { get; private set; }

        /// <summary>
        /// The name the customer gives the recipient; null for the customer's own number.
        /// </summary>
        internal FormField RecipientName { get; private set; }

        internal bool IsMobileNumberVerificationRequired =>
            StateModel.CountryCustomisation.BillPaymentIsMobileNumberVerificationRequiredForWallet && Payee?.IsMobileWallet == true;

        public BuyAirtimeBeneficiaryNewViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            ServiceProvider = new FormField(string.Empty);
            ServiceProvider.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            Form.AddField(ServiceProvider, false);
            ServiceProviderCommand = new CommandSelectServiceProvider(this, navigationService);
            InputFormFieldTappedCommand = new CommandInputFormFieldTapped(navigationService);
            ContinueCommand = new CommandContinue(this);
            VerifyAndUpdateMobileNumberCoordinator = new VerifyAndUpdateMobileNumberCoordinator(this);
            ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextContinue;
        }

        public override void Prepare(ParameterNewRecipientBuyAirtime parameter)
        {
            Parameter = parameter;
            MustSaveBeneficiary = parameter.ContainingFlow == ContainingFlow.AddRecipient;
            if (parameter.OwnMobileNumber == null)
            {
                RecipientName = FormFieldGenerator.GenerateNewRecipientName(CountryCustomisationBeneficiaryName.BillPaymentBiller, 0);
                Form.AddField(RecipientName, false);
            }

            Name = RecipientName;
            IsNameEnabled = true;
        }

        public string GetMobileNetworkOperator() => Payee?.Identifier;

        /// <summary>
        /// Shows the mobile number's field for the network chosen: with the customer's own number
        /// it is filled in and locked.
        /// </summary>
        internal void SelectServiceProvider(Payee payee)
        {
            Payee = payee;
            ServiceProvider.Value = payee.Name;
            var ownNumber = Parameter.OwnMobileNumber;
            if (IsMobileNumberVerificationRequired)
            {
                Nickname = RecipientName;
                Name = null;
                IsNameEnabled = false;
                ReferenceFields = UtilitiesPayeeReference.GetValidateMobileNumberFormFieldCollectionForBuyAirtime(payee.References.LastOrDefault()?.Label, ownNumber, _navigationService,
                    new FieldValueChangeProcessorForMobileNumberInGhana(ownNumber, this)).Fields;
                VerifyAndUpdateMobileNumberCoordinator.VerifyMobileNumberCommand.SetPrimaryButtonText(false);
                return;
            }

            // The own/other choice is made on the screen before, so only the number is asked for.
            var hasForMyselfOrOtherReference = UtilitiesPayeeReference.GetFieldsForReferences(payee.References, _navigationService, RecipientType.Undefined).GetOwnOtherSelectionFieldIndex() == 0;
            ReferenceFields = UtilitiesPayeeReference.GetFieldsForReferencesForBuyAirtime(_navigationService, payee, ownNumber == null, ownNumber, hasForMyselfOrOtherReference,
                ownNumber == null ? RecipientType.ForThirdParty : RecipientType.ForMeOnly).Fields;
        }
    }
}
