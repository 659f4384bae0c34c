/*
 * Builds and validates the form for a new domestic recipient on on-us and not-on-us transfers,
 * then copies the entered values into the navigation parameter and hands it on. Prepare reads the
 * country customisation to do this. It creates the name field, labels the account number and makes
 * it required, may add address and city fields, and picks one bank or branch search mode, which
 * may add its own fields and helper commands. The command classes share the view model's fields
 * and Parameter: lookups fill the name, the SWIFT selection or the bank, and CommandContinue
 * checks these and writes the results to Parameter. Prepare must run before any command that reads
 * Name or Parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.BranchLookup;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedSwiftCodeSelector;
using Obsato.DotNetStandard.DataTypes.Annotations;
using Obsato.DotNetStandard.ViewModel.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer
{
    /// <summary>
    /// Screen state for one new domestic recipient. Many fields stay null until Prepare creates
    /// them for the chosen transfer type and search mode, and the commands test them for null to
    /// learn which mode is active.
    /// </summary>
    public class BeneficiaryNewViewModel : MvxNavigationViewModel<ParameterNewRecipientDomesticTransfer>
    {
        /// <summary>
        /// Collects the fields that must pass validation, and CommandContinue asks it for the
        /// overall result.
        /// </summary>
        public Form Form { get; }

        public FormField Name { get; private set; }

        /// <summary>
        /// Created in the constructor rather than in Prepare, so it exists for every transfer type;
        /// only its label and required message differ.
        /// </summary>
        public FormField AccountNumber { get; }

        public FormField BranchCode { get; private set; }

        public FormField BankSwiftCode { get; private set; }

        /// <summary>
        /// Prepare sets it to Numeric for on-us account numbers and to Plain for not-on-us ones.
        /// </summary>
        public Keyboard Keyboard { get; set; }

        /// <summary>
        /// Set only for the BankLookup and BranchLookup search modes; when it is non-null,
        /// CommandContinue reads the chosen branch from it.
        /// </summary>
        private BranchLookupViewModel _branchLookup;
        [CanBeNull]
        public BranchLookupViewModel BranchLookup
        {
            get => _branchLookup;
            set => SetProperty(ref _branchLookup, value);
        }

        public FormField Address { get; private set; }

        public FormField City { get; private set; }

        public FormField BeneficiarySWIFTCode { get; private set; }

        /// <summary>
        /// Changing it re-evaluates whether the name can be edited, since a Disabled name becomes
        /// editable once the recipient is to be saved; SetProperty reports a change only when the
        /// value differs, so setting the same value does nothing.
        /// </summary>
        private bool _mustSaveBeneficiary;
        public bool MustSaveBeneficiary
        {
            get => _mustSaveBeneficiary;

            set
            {
                if (SetProperty(ref _mustSaveBeneficiary, value))
                {
                    SetNameIsEnabled(_beneficiaryName);
                }
            }
        }

        public ParameterNewRecipientDomesticTransfer Parameter { get; private set; }

        /// <summary>
        /// The branch picked for a typed SWIFT code, either the single match or the one chosen on
        /// the selector screen; it stays null until one is found.
        /// </summary>
        private ListItemSwiftCode _listItemSwiftCode;
        public ListItemSwiftCode ListItemSwiftCode
        {
            get => _listItemSwiftCode;

            set => SetProperty(ref _listItemSwiftCode, value);
        }

        /// <summary>
        /// Both this and BankLookupDetails are created only in the SwiftCodeWithBankAndBranchLookup
        /// mode.
        /// </summary>
        private TextEntryAndLinkViewModel _branchLookupDetails;

        [CanBeNull] public TextEntryAndLinkViewModel BranchLookupDetails
        {
            get => _branchLookupDetails;

            set => SetProperty(ref _branchLookupDetails, value);
        }

        private TextEntryAndLinkViewModel _bankLookupDetails;

        [CanBeNull] public TextEntryAndLinkViewModel BankLookupDetails
        {
            get => _bankLookupDetails;

            set => SetProperty(ref _bankLookupDetails, value);
        }

        /// <summary>
        /// Holds the on-us or not-on-us name setting chosen in Prepare.
        /// </summary>
        private CountryCustomisationBeneficiaryName _beneficiaryName;

        /// <summary>
        /// The name customisation of this transfer's type, set in Prepare.
        /// </summary>
        internal CountryCustomisationBeneficiaryName BeneficiaryName => _beneficiaryName;

        /// <summary>
        /// Created only for on-us transfers whose name comes from an account holder lookup;
        /// otherwise it stays null.
        /// </summary>
        public ICommand AccountHolderLookupCommand { get; private set; }
        public ICommand ContinueCommand { get; }

        /// <summary>
        /// Created only in the SwiftCode search mode.
        /// </summary>
        public ICommand BankNameEditCompletedCommand { get; private set; }

        /// <summary>
        /// Only the account number field and the continue command are created here; everything that
        /// depends on the transfer type waits for Prepare.
        /// </summary>
        public BeneficiaryNewViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            Form = new Form();

            AccountNumber = new FormField();
            Form.AddField(AccountNumber);

            ContinueCommand = new CommandContinue(this);
        }

        /// <summary>
        /// The transfer type on the parameter decides which set of country customisation values
        /// applies to the name, the account number and the search mode.
        /// </summary>
        public override void Prepare(ParameterNewRecipientDomesticTransfer parameter)
        {
            Parameter = parameter;

            // Stays NoBranchSearch unless one of the two branches below replaces it, in which case
            // SetBranchSearchMode adds nothing.
            var branchSearch = CountryCustomisationBeneficiaryBranchSearch.NoBranchSearch;

            if (Parameter.TransferType == TransferDomesticOnceOffType.OnUs)
            {
                // SetNameIsEnabled and CommandContinue test this value later.
                _beneficiaryName = StateModel.CountryCustomisation.DomesticTransferOnUsBeneficiaryName;

                Name = FormFieldGenerator.GenerateNewRecipientName(StateModel.CountryCustomisation.DomesticTransferOnUsBeneficiaryName, StateModel.CountryCustomisation.DomesticTransferOnUsBeneficiaryNameMaximumLength);

                // The customisation supplies a resource key, so the label text is fetched through
                // the resource manager.
                AccountNumber.Label = ResourcesSharedViewModelsNewRecipient.ResourceManager.GetString(StateModel.CountryCustomisation.DomesticTransferOnUsAccountNumberFieldLabel);
                AccountNumber.AddValidation(new FormFieldValidationRequired(LorvoVio.ViewModel.ViewModels.UserAuthorization.Resources.VerificationAccountNumberRequiredText));

                Keyboard = Keyboard.Numeric;

                // On-us transfers read the search mode straight from the country customisation,
                // while not-on-us ones read it from the form customisation for the transaction
                // type.
                branchSearch = StateModel.CountryCustomisation.DomesticTransferOnUsBranchSearch;

                if (StateModel.CountryCustomisation.DomesticTransferOnUsBeneficiaryName ==
                    CountryCustomisationBeneficiaryName.AccountHolderLookup)
                {
                    AccountHolderLookupCommand = new CommandAccountHolderLookup(this);
                }
            }
            else if (Parameter.TransferType == TransferDomesticOnceOffType.NotOnUs)
            {
                _beneficiaryName = StateModel.CountryCustomisation.DomesticTransferNotOnUsBeneficiaryName;

                Name = FormFieldGenerator.GenerateNewRecipientName(StateModel.CountryCustomisation.DomesticTransferNotOnUsBeneficiaryName, StateModel.CountryCustomisation.DomesticTransferNotOnUsBeneficiaryNameMaximumLength);

                AccountNumber.Label = ResourcesSharedViewModelsNewRecipient.ResourceManager.GetString(StateModel.CountryCustomisation.DomesticTransferNotOnUsAccountNumberFieldLabel);
                AccountNumber.AddValidation(new FormFieldValidationRequired(LorvoVio.ViewModel.ViewModels.UserAuthorization.Resources.ResourceManager.GetString(StateModel.CountryCustomisation.DomesticTransferNotOnUsAccountNumberFieldRequiredMessage)));

                Keyboard = Keyboard.Plain;

                // Looked up by TransactionType, so different transaction types in one country can
                // ask for different search modes and address requirements.
                var formCustomisation = StateModel.CountryCustomisation.GetDomesticTransferNotOnUsFormCustomisation(Parameter.TransactionType);

                branchSearch = formCustomisation.DomesticTransferNotOnUsBranchSearch;

                if (formCustomisation.DomesticTransferNotOnUsOnceOffIsAddressFieldsRequired)
                {
                    Address = new FormField();
                    Address.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
                    Form.AddField(Address);

                    // In the SwiftCodeWithBankAndBranchLookup mode no City field is created, and
                    // because CommandContinue copies City only when it exists, Parameter.City is
                    // left untouched.
                    if (branchSearch != CountryCustomisationBeneficiaryBranchSearch.SwiftCodeWithBankAndBranchLookup)
                    {
                        City = new FormField();
                        City.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
                        Form.AddField(City);                     
                    }

                    // For TZ the country is preset on the parameter, built from the country code
                    // with a fixed display name.
                    if (StateModel.CountryCustomisation.ISOCountryCode == "TZ")
                    {
                        Country tempCountry = new Country(StateModel.CountryCustomisation.ISOCountryCode, "Tanzania");
                        Parameter.Country = new ListItem(tempCountry.Name, tempCountry);    // Tanzania
                    }
                    
                }
            }

            // Name joins the form after the address fields and before any fields added by the
            // search mode.
            Form.AddField(Name);

            // Both calls come after the branches above, because they need Parameter, Name and
            // _beneficiaryName in place.
            SetBranchSearchMode(branchSearch);
            SetNameIsEnabled(_beneficiaryName);
        }
        /// <summary>
        /// The name counts as captured by the app, and so cannot be edited, when it comes from the
        /// account holder lookup, or when it is Disabled and the recipient is not being saved; for
        /// example, Disabled with MustSaveBeneficiary true gives nameIsCaptured false, so the user
        /// can type a name to save.
        /// </summary>
        private void SetNameIsEnabled(CountryCustomisationBeneficiaryName beneficiaryName)
        {
            var nameIsCaptured = beneficiaryName == CountryCustomisationBeneficiaryName.AccountHolderLookup || (!MustSaveBeneficiary && beneficiaryName == CountryCustomisationBeneficiaryName.Disabled);
            Name.IsEnabled = !nameIsCaptured;
        }

        /// <summary>
        /// BankLookup maps to BankAndBranch mode and BranchLookup maps to Branch mode, and both
        /// share one BranchLookupViewModel bound to the same Form. The two SWIFT modes add their
        /// own fields, and any other value, NoBranchSearch included, adds nothing.
        /// </summary>
        private void SetBranchSearchMode(CountryCustomisationBeneficiaryBranchSearch branchSearch)
        {
            switch (branchSearch)
            {
                case CountryCustomisationBeneficiaryBranchSearch.BankLookup:
                case CountryCustomisationBeneficiaryBranchSearch.BranchLookup:
                {
                    var branchLookupMode = branchSearch == CountryCustomisationBeneficiaryBranchSearch.BankLookup
                        ? BranchLookupMode.BankAndBranch
                        : BranchLookupMode.Branch;

                    BranchLookup = new BranchLookupViewModel(NavigationService, Form, branchLookupMode);

                    // Also stored on Parameter, where it travels with the other collected values.
                    Parameter.BranchLookupMode = branchLookupMode;
                    break;
                }

                case CountryCustomisationBeneficiaryBranchSearch.SwiftCode:
                    AddSwiftCodeField();
                    break;

                case CountryCustomisationBeneficiaryBranchSearch.SwiftCodeWithBankAndBranchLookup:
                    AddSwiftBankBranchCodeFields();
                    break;
            }
        }

        /// <summary>
        /// Creates two pairs of field and link: a required SWIFT code field whose commands work in
        /// SwiftCode mode, and a required branch code field whose commands work in Branch mode; in
        /// this case the parameter's mode is CityBankAndBranch.
        /// </summary>
        private void AddSwiftBankBranchCodeFields()
        {
            Parameter.BranchLookupMode = BranchLookupMode.CityBankAndBranch;

            BankSwiftCode = new FormField(ResourcesSharedViewModelsNewRecipient.SwiftCodeLabel, "");
            BankSwiftCode.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.BeneficiaryNewStep3SwiftCodeRequired));
            Form.AddField(BankSwiftCode);

            var lookUpCommand = new CommandGetItemsForBranchCodeLookup(this, NavigationService, BranchLookupMode.SwiftCode);
            // The typed code is checked through this command, which marks BankLookupDetails valid
            // only when a bank with a SWIFT code is found.
            var validateCityCommand = new CommandValidateBankBranch(this, BranchLookupMode.SwiftCode);

            BankLookupDetails = new TextEntryAndLinkViewModel(ResourcesSharedViewModelsNewRecipient.SwiftCodeDescriptionLabel,
                                                               ResourcesSharedViewModelsNewRecipient.SwiftCodeDescriptionLinkLabel,
                                                               null,
                                                               BankSwiftCode,
                                                               lookUpCommand,
                                                               validateCityCommand,
                                                               null);

            BranchCode = new FormField(ResourcesSharedViewModelsNewRecipient.BranchCodeLabel, null);
            BranchCode.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.DomesticTransferSelectedBranchValidationRequired));
            Form.AddField(BranchCode);

            var lookUpCommand2 = new CommandGetItemsForBranchCodeLookup(this, NavigationService, BranchLookupMode.Branch);
            // CommandValidateBankBranch acts only in SwiftCode mode, so when this Branch-mode
            // instance runs it changes nothing.
            var validateCityCommand2 = new CommandValidateBankBranch(this, BranchLookupMode.Branch);

            BranchLookupDetails = new TextEntryAndLinkViewModel(ResourcesSharedViewModelsNewRecipient.BranchCodeDescriptionLabel,
                                                               ResourcesSharedViewModelsNewRecipient.BranchCodeDescriptionLinkLabel,
                                                               null,
                                                               BranchCode,
                                                               lookUpCommand2,
                                                               validateCityCommand2,
                                                               null);
        }

        /// <summary>
        /// The typed SWIFT code is required by the form, and CommandContinue also needs the
        /// ListItemSwiftCode that the edit-completed command derives from it.
        /// </summary>
        private void AddSwiftCodeField()
        {
            BeneficiarySWIFTCode = new FormField();
            BeneficiarySWIFTCode.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            Form.AddField(BeneficiarySWIFTCode);

            BankNameEditCompletedCommand = new CommandBankNameEditCompleted(this, NavigationService);
        }
    }

    /// <summary>
    /// Fills the name from the account number, and watches the account number field so that it can
    /// run only while the number is non-empty and valid.
    /// </summary>
    public class CommandAccountHolderLookup : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryNewViewModel _viewModel;

        public CommandAccountHolderLookup(BeneficiaryNewViewModel viewModel)
        {
            _viewModel = viewModel;
            // Subscribing here keeps IsEnabled in step with the field's value and validity without
            // the view model calling back.
            _viewModel.AccountNumber.PropertyChanged += OnAccountNumberChanged;

            // Evaluated once here so that the first state matches the field before any change
            // event arrives.
            SetIsEnabled();
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Clearing first means that if the lookup throws, the previous holder's name is not
            // left in place; while the name is empty, CommandContinue rejects the form for this
            // name setting.
            _viewModel.Name.Value = null;
            _viewModel.Name.Value = await Model.Recipient.LookupAccountHolder(_viewModel.AccountNumber.GetValueAsString());
        }

        private void OnAccountNumberChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormField.IsValid) || e.PropertyName == nameof(FormField.Value))
            {
                SetIsEnabled();
            }
        }

        private void SetIsEnabled()
        {
            IsEnabled = (!string.IsNullOrEmpty(_viewModel.AccountNumber.GetValueAsString()) && _viewModel.AccountNumber.IsValid);
        }
    }

    /// <summary>
    /// Resolves the typed beneficiary SWIFT code to a branch when editing ends. The code is trimmed
    /// and lowercased, so " ABCDXX " becomes "abcdxx", and is passed as the second argument of
    /// ListForSwiftCode. A single result is selected directly and several open a selector screen,
    /// while none leaves ListItemSwiftCode as it was.
    /// </summary>
    public class CommandBankNameEditCompleted : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryNewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandBankNameEditCompleted(BeneficiaryNewViewModel viewModel, IMvxNavigationService navigationViewService)
        {
            _navigationService = navigationViewService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var swiftCode = _viewModel.BeneficiarySWIFTCode.GetValueAsString().Trim().ToLower();

            var bankBranch = new Bank();

            var branches = await bankBranch.ListForSwiftCode(null, swiftCode, StateModel.CountryCustomisation.ISOCountryCode);

            if (!branches.IsNullOrEmpty())
            {
                if (branches.Count == 1)
                {
                    _viewModel.ListItemSwiftCode = new ListItemSwiftCode(branches[0]);
                }
                else
                {
                    var swiftCodes = branches.Select(branch => new ListItemSwiftCode(branch)).ToList();

                    var initialLookup = new OperationInitialiseSwiftLookup(_viewModel, _navigationService, swiftCodes);
                    initialLookup.Execute();
                }
            }
        }
    }

    /// <summary>
    /// Validates the form together with checks the form cannot express, then copies the values into
    /// Parameter and runs the parameter's own continue command.
    /// </summary>
    public class CommandContinue : CommandBaseSynchronous
    {
        private BeneficiaryNewViewModel _viewModel;

        public CommandContinue(BeneficiaryNewViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            var isValid = true;

            // Validate runs first so that every field shows its state even when a later check
            // fails; the errors output is not used.
            _viewModel.Form.Validate(out var errors);

            // Tests the name customisation of the transfer's own type.
            if (_viewModel.BeneficiaryName ==
                CountryCustomisationBeneficiaryName.AccountHolderLookup &&
                string.IsNullOrEmpty(_viewModel.Name.GetValueAsString()))
            {
                isValid = false;
                _viewModel.Name.IsValid = false;
                _viewModel.Name.Prompt = ResourcesSharedViewModelsNewRecipient.DomesticTransferNameLookup;
            }

            // BankLookupDetails exists only in the SWIFT with bank and branch mode, and its
            // IsValid comes from CommandValidateBankBranch; when that check fails, the SWIFT code
            // field is also marked invalid.
            if (_viewModel.BankLookupDetails != null && !_viewModel.BankLookupDetails.IsValid)
            {
                isValid = false;
                _viewModel.BankSwiftCode.IsValid = isValid;
            }

            // A typed SWIFT code is only usable once a branch has been picked for it.
            if (_viewModel.BeneficiarySWIFTCode != null && _viewModel.ListItemSwiftCode == null)
            {
                isValid = false;
                _viewModel.BeneficiarySWIFTCode.IsValid = false;
            }

            // Both the extra checks and the form as a whole must pass.
            return isValid && _viewModel.Form.IsValid;
        }

        /// <summary>
        /// Later blocks overwrite earlier ones: a BranchLookup choice replaces the BranchCode taken
        /// from a SWIFT selection, and Parameter.Branch, when set, finally replaces both codes.
        /// </summary>
        public override void ExecuteImplementation(object parameter)
        {
            _viewModel.Parameter.Name = _viewModel.Name.GetValueAsString();
            _viewModel.Parameter.AccountNumber = _viewModel.AccountNumber.GetValueAsString();
            _viewModel.Parameter.MustSaveRecipient = _viewModel.MustSaveBeneficiary;

            if (_viewModel.Address != null)
            {
                _viewModel.Parameter.Address = _viewModel.Address.GetValueAsString();
            }

            if (_viewModel.City != null)
            {
                _viewModel.Parameter.City = _viewModel.City.GetValueAsString();
            }

            // MayContinueWithExecute returns false while ListItemSwiftCode is null in this mode,
            // and the selected item carries the BankBranch in its Tag.
            if (_viewModel.BeneficiarySWIFTCode != null)
            {
                var branch = _viewModel.ListItemSwiftCode.Tag as BankBranch;

                _viewModel.Parameter.Bank = branch;
                _viewModel.Parameter.BankCode = branch.BankCode;
                _viewModel.Parameter.BranchCode = branch.Code;
            }

            if (_viewModel.BranchLookup != null)
            {
                // The selected branch value is a ListItem whose Tag is the BankBranch.
                var branch = (_viewModel.BranchLookup.SelectedBankBranch.Value as ListItem).Tag as BankBranch;

                _viewModel.Parameter.BranchCode = branch.Code;

                // On-us transfers keep only the branch code, while not-on-us transfers also take
                // the bank code and the instant payment details.
                if (_viewModel.Parameter.TransferType == TransferDomesticOnceOffType.NotOnUs)
                {
                    _viewModel.Parameter.BankCode = branch.BankCode;
                    _viewModel.Parameter.InstantPaymentDetails = _viewModel.BranchLookup.InstantPaymentDetails;
                }
            }

            if (_viewModel.Parameter.Branch != null)
            {
                _viewModel.Parameter.BranchCode = _viewModel.Parameter.Branch.Code;
                _viewModel.Parameter.BankCode = _viewModel.Parameter.Branch.BankCode;
            }

            // Hands the filled parameter to the command supplied by the caller.
            _viewModel.Parameter.ContinueCommand.Execute(_viewModel.Parameter);
        }
    }

    /// <summary>
    /// Checks the typed bank SWIFT code against the bank list. It first marks BankLookupDetails
    /// invalid and clears Parameter.Bank, and sets both again only when the first match has a
    /// non-empty SWIFTCode. In any mode other than SwiftCode it does nothing.
    /// </summary>
    public class CommandValidateBankBranch : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryNewViewModel _viewModel;
        private readonly BranchLookupMode _branchLookupMode;
        public CommandValidateBankBranch(BeneficiaryNewViewModel viewModel, BranchLookupMode branchLookupMode)
        {
            _viewModel = viewModel;
            _branchLookupMode = branchLookupMode;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (_branchLookupMode == BranchLookupMode.SwiftCode)
            {
                _viewModel.BankLookupDetails.IsValid = false;

                _viewModel.Parameter.Bank = null;

                var swiftCode = _viewModel.BankSwiftCode.Value.ToString();

                if (!string.IsNullOrEmpty(swiftCode))
                {
                    var bank = new Bank();

                    // Here the code goes in the first argument of ListForSwiftCode, unlike in
                    // CommandBankNameEditCompleted, and only the first match is used.
                    var bankBranch = (await bank.ListForSwiftCode(swiftCode, null, StateModel.CountryCustomisation.ISOCountryCode)).FirstOrDefault();

                    if (bankBranch != null && !string.IsNullOrEmpty(bankBranch.SWIFTCode))
                    {
                        _viewModel.BankLookupDetails.IsValid = true;
                        _viewModel.Parameter.Bank = bankBranch;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Display row for one bank branch on the SWIFT selector. SWIFTCode carries a "SWIFT: " prefix
    /// for display, so the raw values are read back from the BankBranch kept in Tag.
    /// </summary>
    public class ListItemSwiftCode
    {
        public string SWIFTCode { get; }

        public string Bank { get; }

        public string Address { get; }

        internal object Tag { get; }

        internal ListItemSwiftCode(BankBranch branch)
        {
            SWIFTCode = "SWIFT: " + branch.SWIFTCode;
            Bank = branch.BankName;
            Address = branch.Address;
            Tag = branch;
        }
    }


    /// <summary>
    /// Opens the SWIFT code selector with the candidate list and stores the returned item, and a
    /// null result keeps the current selection. Because ExecuteImplementation is async void, it
    /// returns before the user has chosen.
    /// </summary>
    public class OperationInitialiseSwiftLookup : OperationBaseSynchronous
    {

        private readonly BeneficiaryNewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly System.Collections.Generic.List<ListItemSwiftCode> _swiftCodes;

        public OperationInitialiseSwiftLookup(BeneficiaryNewViewModel viewModel, IMvxNavigationService navigationService, System.Collections.Generic.List<ListItemSwiftCode> swiftCodes)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _swiftCodes = swiftCodes;
        }

        public override async void ExecuteImplementation(object parameter = null)
        {
            var swiftCode = await _navigationService.Navigate<SharedSwiftCodeSelectorViewModel,ParameterSharedSwiftCodeSelector,ListItemSwiftCode>(new ParameterSharedSwiftCodeSelector { SwiftCodes = _swiftCodes });

            if (swiftCode != null)
            {
                _viewModel.ListItemSwiftCode = swiftCode;
            }
        }   
    }
}
