/*
 * Collects a GhIPSS beneficiary's bank and account number and looks the account up through the
 * model's VerifyAccount. Only after that lookup does it show the returned account name and let the
 * flow continue. The Continue command works in two phases: while IsAccountNumberVerified is false
 * it calls VerifyAccount, and once it is true it copies the details into Parameter. The bank code
 * and account number from the last lookup are remembered. Every Value change on either input
 * compares the current inputs against that pair, so any edit drops the verified state and switches
 * the button text back.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.UserAuthorization;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment
{
    public class BeneficiaryNewViewModel : MvvmCross.ViewModels.MvxNavigationViewModel<ParameterNewRecipientGhIPSSInstantPayment>
    {
        /// <summary>
        /// Holds a new field with the looked-up account name when verified and is null otherwise;
        /// it is not added to Form, so it carries no validation.
        /// </summary>
        private FormField _name;
        private string _buttonPrimaryText;
        /// <summary>
        /// Bank code and account number sent in the most recent completed lookup; the change
        /// handler compares the current inputs with this pair.
        /// </summary>
        private string _verifiedAccountNumber;
        private string _verifiedBankCode;
        /// <summary>
        /// Name returned by the last lookup, copied into a fresh Name field whenever the state
        /// turns verified, including when the inputs are edited back to the looked-up pair.
        /// </summary>
        private string? _accountName;

        public Form Form { get; }
        public FormField AccountNumber { get; }
        public FormField SelectedBank { get; }

        public FormField Name
        {
            get => _name;
            private set => SetProperty(ref _name, value);
        }
        
        public bool MustSaveBeneficiary { get; set; }
        
        /// <summary>
        /// The shown code writes it through SetIsAccountNumberVerified, which keeps the button text
        /// and Name in step with it.
        /// </summary>
        public bool IsAccountNumberVerified { get; set;}

        public string ButtonPrimaryText
        {
            get => _buttonPrimaryText;
            set => SetProperty(ref _buttonPrimaryText, value);
        }
        public ParameterNewRecipientGhIPSSInstantPayment Parameter { get; private set; }
        public ICommand ContinueCommand { get; }
        public ICommand BeneficiaryBankCommand { get; }

        public BeneficiaryNewViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(
            loggerFactory, navigationService)
        {
            Form = new Form();

            this.AccountNumber = new FormField();
            this.AccountNumber.AddValidation(new FormFieldValidationRequired(LorvoVio.ViewModel.ViewModels.UserAuthorization.Resources.VerificationAccountNumberRequiredText));
            // Both inputs share one change handler, so editing either the account number or the
            // bank resets verification.
            this.AccountNumber.PropertyChanged += OnFormFieldPropertyChanged;
            Form.AddField(this.AccountNumber);

            SelectedBank = new FormField();
            SelectedBank.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.DomesticTransferSelectedBankValidationRequired));
            SelectedBank.PropertyChanged += OnFormFieldPropertyChanged;
            Form.AddField(SelectedBank);

            ContinueCommand = new CommandContinue(this);
            BeneficiaryBankCommand = new CommandBeneficiaryBank(this, navigationService);

            // because the default value on AccountNumber and SelectedBank is empty, the UI needs to know that the account
            // number needs to be verified before continue
            SetIsAccountNumberVerified(false);
        }


        public override void Prepare(ParameterNewRecipientGhIPSSInstantPayment parameter)
        {
            Parameter = parameter;
        }

        internal async Task VerifyAccount()
        {
            var accountNumber = this.AccountNumber.GetValueAsString();
            var bankCode = GetBankCode();
            
            // always clear out the verified details before attempting another account number lookup on the back end
            _verifiedBankCode = null;
            _verifiedAccountNumber = null;
            SetIsAccountNumberVerified(false);
            // The pair is recorded only after the lookup returns; if the call throws, the pair
            // stays null and the state stays unverified.
            _accountName = await new Model.GhiPSS().VerifyAccount(bankCode, accountNumber);
            _verifiedBankCode = bankCode;
            _verifiedAccountNumber = accountNumber;
            // The inputs can change while the lookup is awaited. Example: 123 is sent, 124 is
            // typed meanwhile, so the flag stays false and the button still asks to verify.
            SetIsAccountNumberVerified(bankCode == GetBankCode() && accountNumber == this.AccountNumber.GetValueAsString());
        }
        
        private void OnFormFieldPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(FormField.Value))
                return;

            var bankCode = GetBankCode();
            var accountNumber = AccountNumber.GetValueAsString();
            
            // Example: after verifying 123, typing 1234 makes this false, and deleting the 4 makes
            // it true again, showing the stored name without a new lookup.
            SetIsAccountNumberVerified(bankCode == _verifiedBankCode && accountNumber == _verifiedAccountNumber);
        }
        
        private string? GetBankCode()
        {
            // Reads BankCode from the BankBranch carried as the selected ListItem's Tag; no
            // selection or any other value gives null.
            if (SelectedBank.Value is ListItem { Tag: BankBranch bankBranch })
                return bankBranch.BankCode;
            
            return null;
        }
        
        private void SetIsAccountNumberVerified(bool isVerified)
        {
            IsAccountNumberVerified = isVerified;

            if (isVerified)
            {
                ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextContinue;
                Name = new FormField { Value = _accountName };
                
            }
            else
            {
                ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextVerify;
                Name = null;
            }
        }
    }
}
