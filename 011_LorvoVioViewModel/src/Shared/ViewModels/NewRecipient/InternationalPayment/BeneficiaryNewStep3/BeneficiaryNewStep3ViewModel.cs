/*
 * Drives the third beneficiary step: choosing the beneficiary bank by SWIFT code, optionally
 * adding an intermediary bank with its own clearing fields, and choosing whether to save the
 * recipient. Form holds the beneficiary bank and the save flag, and FormIntermediaryBank holds the
 * intermediary checkbox, the intermediary SWIFT code and any intermediary clearing fields.
 * Property-change handlers react to the beneficiary bank choice by creating or dropping a
 * BranchLookupViewModel, and to the checkbox by rebuilding the intermediary clearing fields. Both
 * handlers read Parameter, so Prepare must run before they fire. CommandContinue validates the
 * forms, copies the values into the parameter's step-3 object and hands the parameter to the
 * flow's continue command.
 */
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2;
using LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using Obsato.DotNetStandard.ViewModel.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.Customisation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep3
{
    using static LorvoVio.Model.StateModel;

    public class BeneficiaryNewStep3ViewModel : MvxNavigationViewModel<ParameterBeneficiaryNew>
    {
        /// <summary>
        /// These backing fields are null while the matching field is not part of
        /// FormIntermediaryBank.
        /// </summary>
        private Obsato.DotNetStandard.ViewModel.Input.FormField _intermediaryClearingCode;
        private Obsato.DotNetStandard.ViewModel.Input.FormField _intermediaryNetworkClearingNetwork;
        
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }
        
        public Obsato.DotNetStandard.ViewModel.Input.Form FormIntermediaryBank { get; }

        public Obsato.DotNetStandard.ViewModel.Input.FormField BeneficiarySWIFTCode { get; }
        
        public BranchLookupViewModel BranchLookup
        {
            get => _branchLookup;
            // SetProperty raises change notification, so bindings see both a new lookup and its
            // removal.
            set => SetProperty(ref _branchLookup, value);
        }
        public Obsato.DotNetStandard.ViewModel.Input.FormField IntermediaryBankSWIFTCode { get; }
        public Obsato.DotNetStandard.ViewModel.Input.FormField IncludeIntermediaryBank { get; }
        public Obsato.DotNetStandard.ViewModel.Input.FormField SaveRecipient { get; }
        
        public ParameterBeneficiaryNew Parameter { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.FormField IntermediaryClearingCode
        {
            get => _intermediaryClearingCode;
            set => SetProperty(ref _intermediaryClearingCode, value);
        }

        public Obsato.DotNetStandard.ViewModel.Input.FormField IntermediaryClearningNetwork
        {
            get => _intermediaryNetworkClearingNetwork;
            set => SetProperty(ref _intermediaryNetworkClearingNetwork, value);
        }
        
        private bool _intermediaryVisible;
        private BranchLookupViewModel _branchLookup;
        
        public bool IntermediaryVisible
        {
            get => _intermediaryVisible;
            set => SetProperty(ref _intermediaryVisible, value);
        }

        public ICommand ContinueCommand { get; }
        public ICommand BeneficiaryBankCommand { get; }
        public ICommand IntermediaryBankCommand { get; }
        private ICommand _intermediaryClearingNetworkCommand;

        public ICommand IntermediaryClearingNetworkCommand
        {
            get => _intermediaryClearingNetworkCommand;
            set => SetProperty(ref _intermediaryClearingNetworkCommand, value);
        }

        public BeneficiaryNewStep3ViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationViewService)
            : base(loggerFactory, navigationViewService)
        {
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();
            
            BeneficiarySWIFTCode = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
            BeneficiarySWIFTCode.AddValidation(new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(
                    ResourcesSharedViewModelsNewRecipient.BeneficiaryNewStep3SwiftCodeRequired));

            // The value starts as false so the bool cast in CommandContinue works even if the user
            // never touches the field.
            SaveRecipient = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "") {Value = false};
            
            Form.AddField(BeneficiarySWIFTCode);
            Form.AddField(SaveRecipient);
            
            // The handler fires on every property change of the field and filters for Value
            // itself.
            BeneficiarySWIFTCode.PropertyChanged += BeneficiarySWIFTCodeOnPropertyChanged; 

            FormIntermediaryBank = new Obsato.DotNetStandard.ViewModel.Input.Form();
            
            // The initial false is set in the object initializer before the handler below is
            // attached, so construction does not trigger the handler while Parameter is still
            // null.
            IncludeIntermediaryBank =  new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "") {Value = false};
            // Parameter is read only when the checkbox value changes, which requires Prepare to
            // have run. IntermediaryBankSWIFTCode is assigned further down, but the handler reads
            // it through this at run time, so it is set by then.
            IncludeIntermediaryBank.PropertyChanged += (sender, e) =>
            {
                if(e.PropertyName == "Value")
                {
                    // When checked, international transfers take the intermediary clearing flags
                    // from the customisation and other transfers get no clearing fields. When
                    // unchecked, the intermediary bank is cleared and both clearing fields are
                    // removed.
                    if ((bool) IncludeIntermediaryBank.Value)
                    {
                        if (Parameter.IsInternationalTransfer)
                        {
                            SetClearingCodeAndClearingNetworkVisibility(
                                CountryCustomisation.InternationalTransferIntermediaryIsClearingCodeSpecified,
                                CountryCustomisation.InternationalTransferIntermediaryIsClearingNetworkSpecified);
                        }
                        else
                        {
                            SetClearingCodeAndClearingNetworkVisibility(clearingCodeVisible: false, clearingNetworkVisible: false);
                        }
                    }
                    else
                    {
                        // Clearing the value means a later re-check starts empty, and the required
                        // check fails until a bank is chosen again.
                        IntermediaryBankSWIFTCode.Value = null;
                        SetClearingCodeAndClearingNetworkVisibility(clearingCodeVisible: false, clearingNetworkVisible: false);
                    }
                }
            };
            
            IntermediaryBankSWIFTCode = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
            
            IntermediaryBankSWIFTCode.AddValidation(new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(
                ResourcesSharedViewModelsNewRecipient.BeneficiaryNewStep3IntermediarySwiftCodeRequired));

            FormIntermediaryBank.AddField(IncludeIntermediaryBank);
            FormIntermediaryBank.AddField(IntermediaryBankSWIFTCode);
            
            // This is the CommandContinue defined at the end of this file, which takes only the
            // view model.
            ContinueCommand = new CommandContinue(this);
            // The same command type serves both bank pickers; only the target field differs.
            BeneficiaryBankCommand = new CommandBeneficiaryBank(this, navigationViewService, BeneficiarySWIFTCode);
            IntermediaryBankCommand = new CommandBeneficiaryBank(this, navigationViewService, IntermediaryBankSWIFTCode);
        }

        private void BeneficiarySWIFTCodeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Value")
            {
                // The as cast yields null for any value that is not a bank item, which leads to
                // the else branch.
                var bankBeneficiary = BeneficiarySWIFTCode.Value as ListItemBeneficiaryBank;

                if (bankBeneficiary != null && bankBeneficiary.Branch.Country == CountryCustomisation.ISOCountryCode)
                {
                    // Example: with country code "KE" and a non-international transfer the lookup
                    // stays null, and CommandContinue later resolves the bank code by city
                    // instead. Otherwise a new lookup bound to Form replaces any earlier one.
                    BranchLookup = CountryCustomisation.ISOCountryCode == "KE" && !Parameter.IsInternationalTransfer
                        ? null
                        : new BranchLookupViewModel(this.NavigationService, this.Form, BranchLookupMode.CityBankAndBranch);
                }
                else
                {
                    this.BranchLookup = null;
                }
            }
        }

        public override void Prepare(ParameterBeneficiaryNew parameter)
        {
            Parameter = parameter;
            // IntermediaryVisible only controls display. CommandContinue decides whether to
            // validate the intermediary form from IncludeIntermediaryBank instead.
            IntermediaryVisible = parameter.IsInternationalTransfer; //RealTimeGrossSettlement payments doesn't contain intermediario bank form fields
        }

        /// <summary>
        /// Applies the same add-or-remove rules as step 2, but to FormIntermediaryBank. Each true
        /// flag creates a new empty field, and these properties raise change notification so
        /// bindings follow additions and removals.
        /// </summary>
        private void SetClearingCodeAndClearingNetworkVisibility(bool clearingCodeVisible, bool clearingNetworkVisible)
        {
            if (clearingCodeVisible)
            {
                IntermediaryClearingCode = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                FormIntermediaryBank.AddField(IntermediaryClearingCode);
            }
            else if (IntermediaryClearingCode != null)
            {
                FormIntermediaryBank.RemoveField(IntermediaryClearingCode);
                IntermediaryClearingCode = null;
            }

            if (clearingNetworkVisible)
            {
                IntermediaryClearningNetwork = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                // The command gets the new field instance and the current Parameter.
                IntermediaryClearingNetworkCommand = new CommandClearingNetwork(IntermediaryClearningNetwork, Parameter, this.NavigationService);
                FormIntermediaryBank.AddField(IntermediaryClearningNetwork);
            }
            else if (IntermediaryClearningNetwork != null)
            {
                FormIntermediaryBank.RemoveField(IntermediaryClearningNetwork);
                IntermediaryClearingNetworkCommand = null;
                IntermediaryClearningNetwork = null;
            }
        }
    }

    /// <summary>
    /// Opens the SWIFT bank search for one specific field. The view model is kept only to read the
    /// country list from its Parameter.
    /// </summary>
    public class CommandBeneficiaryBank : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewStep3ViewModel _viewModel;
        private readonly IMvxNavigationService _navigationViewService;
        private readonly Obsato.DotNetStandard.ViewModel.Input.FormField _field;

        internal CommandBeneficiaryBank(BeneficiaryNewStep3ViewModel viewModel,
            IMvxNavigationService navigationViewService,
            Obsato.DotNetStandard.ViewModel.Input.FormField field)
            : base(string.Empty)
        {
            _field = field;
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Navigate to SearchBankSWIFTView
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The country list is read at execution, not at construction, because the command is
            // created in the view model's constructor before Prepare sets Parameter.
            var param = new ParameterSearchBankSWIFT(_viewModel.Parameter.CountryList, _field);

            await _navigationViewService.Navigate<SearchBankSWIFTViewModel, ParameterSearchBankSWIFT>(param);
        }
    }

    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewStep3ViewModel _viewModel;

        internal CommandContinue(BeneficiaryNewStep3ViewModel viewModel)
            : base(string.Empty)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Returns true only when Form is valid and, if the intermediary checkbox is ticked,
        /// FormIntermediaryBank is valid too. Example: with the checkbox unticked and the
        /// intermediary SWIFT code empty, a valid Form still returns true. The messages written to
        /// message are discarded.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            bool validIntermediaryFields = true;
            string message;
            if ((bool)_viewModel.IncludeIntermediaryBank.Value)
            {
                _viewModel.FormIntermediaryBank.Validate(out message);
                validIntermediaryFields = _viewModel.FormIntermediaryBank.IsValid;
            }
            _viewModel.Form.Validate(out message);
            return _viewModel.Form.IsValid & validIntermediaryFields;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new step-3 object replaces any earlier one, so values from a previous pass through
            // this step are not carried over.
            _viewModel.Parameter.InternationalPaymentRecipientNewStep3 = new ParameterBeneficiaryNewStep3
            {
                BeneficiarySWIFTCode = _viewModel.BeneficiarySWIFTCode.Value as ListItemBeneficiaryBank,
                IntermediaryBankSWIFTCode = _viewModel.IntermediaryBankSWIFTCode.Value as ListItemBeneficiaryBank,
                MustSaveRecipient = (bool) _viewModel.SaveRecipient.Value
            };

            // When a lookup exists, the selected branch supplies both codes. This expects
            // SelectedBankBranch to hold a ListItem whose Tag is a BankBranch.
            if (_viewModel.BranchLookup != null)
            {
                var listItem = _viewModel.BranchLookup.SelectedBankBranch.Value as ListItem;
                var branch = listItem.Tag as BankBranch;
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBankCode = branch.BankCode;
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBranchCode = branch.Code;   
            }
            else if (_viewModel.BranchLookup == null && _viewModel.Parameter.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Country == CountryCustomisation.ISOCountryCode)
            {
                // This branch is reached when there is no lookup but the bank is in the customised
                // country, as in the "KE" domestic case. The bank code comes from the first bank
                // found for the item's city and bank name, and the branch code from the SWIFT item
                // itself.
                var bankBeneficiary = _viewModel.BeneficiarySWIFTCode.Value as ListItemBeneficiaryBank;
                var bank = new Bank();
                var ownBanks = await bank.ListForBankInCity(bankBeneficiary.City, bankBeneficiary.BankName);
                
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBankCode = ownBanks[0].BankCode;
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.LocalUrgentTransferBranchCode =
                    bankBeneficiary.BranchCode;
            }

            // The intermediary clearing values are copied only when those fields exist, so they
            // stay null when the checkbox is off or the customisation did not ask for them.
            if (_viewModel.IntermediaryClearningNetwork != null)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.IntermediaryClearingNetworkDetails = _viewModel.IntermediaryClearningNetwork.Value as ListItem;
            }
            if (_viewModel.IntermediaryClearingCode != null)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep3.IntermediaryClearingCode = _viewModel.IntermediaryClearingCode.GetValueAsString();
            }
            // The filled parameter is passed to the caller-supplied continue command.
            _viewModel.Parameter.ContinueCommand.Execute(_viewModel.Parameter);
        }
    }
}
