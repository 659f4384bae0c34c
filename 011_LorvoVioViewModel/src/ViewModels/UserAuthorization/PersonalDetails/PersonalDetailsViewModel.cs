/*
 * Collects the first step's identity details into one Form. The ID type, ID number and date of
 * birth are added in the constructor. Account number and branch fields are created and removed
 * whenever the business banking flag changes. The ID type and branch are chosen through commands
 * given the navigation service. GetBranch reads the branch code from the selected list item's tag.
 * Continuing is handled by CommandContinue, which receives this view model.
 */
using System;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions;
using MvvmCross.Navigation;
using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.PersonalDetails
{
    /// <summary>
    /// The first step of each flow: the holder's ID and date of birth. A holder registered for
    /// business banking gives the account number and branch here too, and skips the verification
    /// step.
    /// </summary>
    public class PersonalDetailsViewModel : UserAuthorizationViewModel
    {
        /// <summary>
        /// Kept in a field because CreateBusinessFields builds CommandSelectBranch after
        /// construction, when the constructor's parameter is no longer in reach.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        private bool _isRegisteredForBusinessBanking;
        private bool _isIdentificationTypeSelected;
        private string _identificationNumberLabel;
        private string _identificationNumberPlaceholder;
        /// <summary>
        /// Null while the business flag is clear; a fresh field is created each time it is set.
        /// </summary>
        private FormField _accountNumber;
        private FormField _branch;
        private ICommand _selectBranchCommand;

        public Form Form { get; } = new Form();

        /// <summary>
        /// Fixed at 1, whatever the flow type.
        /// </summary>
        public override int CurrentStep => 1;

        /// <summary>
        /// Ticking it asks for the account number and branch; clearing it drops them.
        /// </summary>
        public bool IsRegisteredForBusinessBanking
        {
            get => _isRegisteredForBusinessBanking;
            set
            {
                // SetProperty returns true only when the value actually changes. Setting the same
                // value again therefore neither adds a second pair of fields nor removes fields
                // that are absent.
                if (SetProperty(ref _isRegisteredForBusinessBanking, value))
                {
                    CreateBusinessFields(value);
                }
            }
        }

        /// <summary>
        /// The null-conditional stops at the parameter. Before one is set, the comparison is false
        /// and the forgot-username/password text is shown.
        /// </summary>
        public string BusinessBankingCheckboxText => ParameterUserAuthorization?.UserAuthorisation.UserAuthorizationType == UserAuthorizationType.Registration
            ? Resources.UserAuthorizationFlowRegistrationCheckboxText
            : Resources.UserAuthorizationFlowForgotUsernamePasswordCheckboxText;

        public FormField IdentificationType { get; }

        public FormField IdentificationNumber { get; }

        /// <summary>
        /// Nothing in this class sets these two, so their setters raise change notifications for
        /// the bindings when another class does.
        /// </summary>
        public string IdentificationNumberLabel { get => _identificationNumberLabel; set => SetProperty(ref _identificationNumberLabel, value); }

        public string IdentificationNumberPlaceholder { get => _identificationNumberPlaceholder; set => SetProperty(ref _identificationNumberPlaceholder, value); }

        /// <summary>
        /// The ID number and date of birth are asked for once an ID type is chosen.
        /// </summary>
        public bool IsIdentificationTypeSelected { get => _isIdentificationTypeSelected; set => SetProperty(ref _isIdentificationTypeSelected, value); }

        /// <summary>
        /// Where the date picker opens: the latest date of birth allowed.
        /// </summary>
        public DateTime DateOfBirthDefault { get; } = DateTime.Today.AddYears(-13);

        public FormField DateOfBirth { get; }

        /// <summary>
        /// The private setter notifies, so bound views follow when the field is replaced or set to
        /// null.
        /// </summary>
        public FormField AccountNumber { get => _accountNumber; private set => SetProperty(ref _accountNumber, value); }

        public FormField Branch { get => _branch; private set => SetProperty(ref _branch, value); }

        public ICommand SelectIdTypeCommand { get; }

        public ICommand SelectBranchCommand { get => _selectBranchCommand; private set => SetProperty(ref _selectBranchCommand, value); }

        /// <summary>
        /// A registration agrees to the bank's terms, which can be read from here.
        /// </summary>
        public bool ShouldShowTermsAndConditions => ParameterUserAuthorization?.UserAuthorisation.UserAuthorizationType == UserAuthorizationType.Registration;

        public ICommand ShowTermsAndConditionsCommand { get; }

        public PersonalDetailsViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;

            IdentificationType = new FormField();
            IdentificationType.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            Form.AddField(IdentificationType);

            IdentificationNumber = new FormField();
            IdentificationNumber.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            Form.AddField(IdentificationNumber);

            DateOfBirth = new FormField();
            DateOfBirth.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            // The bound is DateOfBirthDefault, computed once when the view model is built as today
            // minus 13 years.
            DateOfBirth.AddValidation(new FormFieldValidationMaxDate(Resources.PersonalDetailsDateOfBirthMaxDateMessage, DateOfBirthDefault));
            Form.AddField(DateOfBirth);

            SelectIdTypeCommand = new CommandSelectIdType(this, navigationService);
            ShowTermsAndConditionsCommand = new CommandTermsAndConditionsDetails(navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        /// <summary>
        /// The chosen branch's code, or null while none is chosen.
        /// </summary>
        internal string GetBranch() => ((Branch?.Value as ListItem)?.Tag as BankBranch)?.Code;

        /// <summary>
        /// Runs only when the flag changes. Removal therefore always follows a creation, and
        /// AccountNumber and Branch exist when it runs.
        /// </summary>
        private void CreateBusinessFields(bool create)
        {
            if (create)
            {
                AccountNumber = new FormField();
                AccountNumber.AddValidation(new FormFieldValidationRequired(Resources.VerificationAccountNumberRequiredText));
                Form.AddField(AccountNumber);

                Branch = new FormField();
                Branch.AddValidation(new FormFieldValidationRequired(Resources.VerificationBranchRequiredText));
                Form.AddField(Branch);
                // The command is given this exact Branch instance, so it is rebuilt whenever the
                // field is.
                SelectBranchCommand = new CommandSelectBranch(this, Branch, _navigationService);
            }
            else
            {
                // The fields leave the form before the properties are nulled. Nulling them also
                // makes GetBranch return null.
                Form.RemoveField(AccountNumber);
                Form.RemoveField(Branch);
                AccountNumber = null;
                Branch = null;
                SelectBranchCommand = null;
            }
        }
    }
}
