/*
 * Backs the form for adding a new bill payment biller. The constructor builds a form with a biller
 * field and a name field and wires the tap and continue commands. Prepare then fills the biller
 * from the selected payee, builds the reference fields from the payee's references, and picks a
 * validation strategy. That strategy is stored on the parameter, where CommandContinue reads it to
 * decide what the continue button does.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.InputForm;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class BillPaymentBillerNewViewModel : MvxViewModel<ParameterNewRecipientBillPayment>
    {
        private FormField _name;
        private FormField _obtainBeneficiaryName;
        private bool _saveBiller;
        private string _buttonPrimaryText;
        private readonly IMvxNavigationService _navigationService;

        public Form Form { get; }

        public FormField Biller { get; set; }

        public IEnumerable<InputFormField> ReferenceFields { get; set; }

        public FormField Name
        {
            get => _name;
            internal set => SetProperty(ref _name, value);
        }

        public FormField ObtainBeneficiaryName
        {
            get => _obtainBeneficiaryName;
            internal set => SetProperty(ref _obtainBeneficiaryName, value);
        }

        /// <summary>
        /// Whenever the value actually changes, the name field is cleared, so a name typed before
        /// toggling is not kept.
        /// </summary>
        public bool SaveBiller
        {
            get => _saveBiller;
            set
            {
                if (SetProperty(ref _saveBiller, value))
                    Name.Value = null;
            }
        }

        public string ButtonPrimaryText
        {
            get => _buttonPrimaryText;
            set => SetProperty(ref _buttonPrimaryText, value);
        }

        public ParameterNewRecipientBillPayment Parameter { get; internal set; }

        public ICommand InputFormFieldTappedCommand { get; }

        public ICommand ContinueCommand { get; }

        public BillPaymentBillerNewViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            Form = new Form();
            Biller = new FormField("");
            Name = FormFieldGenerator.GenerateNewRecipientName(CountryCustomisationBeneficiaryName.BillPaymentBiller, 0);
            Form.AddField(Biller);
            Form.AddField(Name);
            InputFormFieldTappedCommand = new CommandInputFormFieldTapped(navigationService);
            ContinueCommand = new CommandContinue(this);
        }

        public override void Prepare(ParameterNewRecipientBillPayment parameter)
        {

            // Parameter and ReferenceFields must be assigned before ProduceBillPaymentValidation,
            // because the strategy reads the payee through Parameter and the mobile wallet
            // strategy subscribes to each reference field in its constructor.
            Parameter = parameter;
            Biller.Value = parameter.Payee.Name;
            ReferenceFields = UtilitiesPayeeReference.GetFieldsForReferences(parameter.Payee.References, _navigationService, RecipientType.BillPayment,
                new FieldValueChangeProcessorForOwnOrOtherMobileNumber(parameter.OwnMobileNumber)).Fields;
            // Saving is switched on only in the add recipient flow. Because the field starts
            // false, switching it to true here also clears Name.
            SaveBiller = Parameter.ContainingFlow == ContainingFlow.AddRecipient;
            Parameter.BillPaymentBase = ProduceBillPaymentValidation();
        }

        /// <summary>
        /// Mobile wallet payees in a country that requires number verification get the
        /// verify-then-continue flow, and all other payees go straight through.
        /// </summary>
        private BillPaymentValidation ProduceBillPaymentValidation() =>
          IsMobileNumberVerificationRequiredForWallet() ?
          new BillPaymentValidationMobileWallet(this) : (BillPaymentValidation)new BillPaymentValidationOthers(this);

        private bool IsMobileNumberVerificationRequiredForWallet() =>
            StateModel.CountryCustomisation.BillPaymentIsMobileNumberVerificationRequiredForWallet && Parameter.Payee.IsMobileWallet;
    }
}
