/*
 * Backs the registration screen: a form with one required account field, a primary-account flag, a
 * command to pick the account and a command to save it. The save command is built in the
 * constructor. The picker command is built later, in Prepare.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Microsoft.Extensions.Logging;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink.RegistrationAccount
{
    public class RegistrationAccountViewModel : MvxNavigationViewModel<ParameterRegistrationPesalink>
    {
        private bool _isPrimaryAccount;
        // MARK: Public Properties
        public bool IsPrimaryAccount
        {
            get
            {
                return _isPrimaryAccount;
            }

            set
            {
                // SetProperty raises a change notification only when the value actually changes.
                // The flag is passed to ValidateAccount when the account is saved.
                SetProperty(ref _isPrimaryAccount, value);
            }
        }

        // Dropdown field
        public Form Form { get; }
        public FormField Account { get; }

        // MARK: Commands
        public ICommand AccountSelectedCommand { get; private set; }
        public ICommand SaveAccountCommand { get; private set; }

        public RegistrationAccountViewModel(ILoggerFactory loggerFactory,
            IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            Form = new Form();

            Account = new FormField("");
            // This required rule is what makes the save command's form check fail when no account
            // has been chosen; its message comes from the registration resources.
            Account.AddValidation(new FormFieldValidationRequired(RegistrationPesalinkResources.RegistrationAccountAccountRequiredValidationMessage));
            Form.AddField(Account);

            SaveAccountCommand = new CommandSaveAccount(this, navigationService);
        }

        // MARK: Parameter
        internal ParameterRegistrationPesalink Parameter { get; private set; }

        public override void Prepare(ParameterRegistrationPesalink parameter)
        {
            Parameter = parameter;
            StateViewModel.Analytics.LogFlowStart(Flow.EWalletRegistration, null);

            // Built here rather than in the constructor because it needs the parameter's source
            // accounts, so AccountSelectedCommand stays null until Prepare runs.
            AccountSelectedCommand = new CommandSelectAccount(Account, Parameter.Model.SourceAccounts, NavigationService);
        }
    }
}
