/*
 * Drives the deregistration screen. Prepare stores the shared parameter and logs the start of the
 * deregistration flow. Initialize then picks the account, fills the display fields and runs an
 * operation that validates the account and builds the page text. Only the page text goes through
 * SetProperty, which raises a change notification, so it can update the bound view after the async
 * validation finishes.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.Xamarin.Forms.View.Controls;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink.DeregistrationAccount
{
    public class DeregistrationAccountViewModel : MvxNavigationViewModel<ParameterRegistrationPesalink>
    {
        // MARK: Private properties
        private string _deregisterAccountPageText;

        // MARK: Public properties
        public string DeregisterAccountPageText
        {
            get
            {
                return _deregisterAccountPageText;
            }

            set
            {
                SetProperty(ref _deregisterAccountPageText, value);
            }
        }
        public string Name { get; private set; }
        public string AccountNumber { get; private set; }
        public Money Balance { get; private set; }

        // MARK: Commands
        public ICommand ContinueCommand { get; private set; }

        public DeregistrationAccountViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        // MARK: Parameter
        internal ParameterRegistrationPesalink Parameter
        {
            get; private set;
        }

        public override void Prepare(ParameterRegistrationPesalink parameter)
        {
            Parameter = parameter;
            StateViewModel.Analytics.LogFlowStart(Flow.EWalletDeregistration, null);
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            ListItemAccount otherAccount = null; ;
            // The loop overwrites otherAccount on every pass, so the last source account is the
            // one used; with accounts A, B and C, the screen shows C.
            foreach (Model.Account account in Parameter.Model.SourceAccounts)
                otherAccount = new ListItemAccount(account);

            // The selection is written to the model before OperationInitialize runs, so it is in
            // place for the validation below and for the later confirmation in CommandContinue.
            Parameter.Model.SelectedAccount = otherAccount.Account;
            Name = otherAccount.Description;
            AccountNumber = otherAccount.AccountNumber;
            Balance = otherAccount.AvailableBalance;

            await new OperationInitialize(this).ExecuteAsync();
        }
    }

    internal class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly DeregistrationAccountViewModel _viewModel;

        public OperationInitialize(DeregistrationAccountViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public async override Task ExecuteImplementationAsync()
        {
            // False goes to the same ValidateAccount parameter that registration fills from
            // IsPrimaryAccount.
            await _viewModel.Parameter.Model.ValidateAccount(false);

            // The phone number is read only after validation completes. The text is the resource
            // text, a space, then that number.
            _viewModel.DeregisterAccountPageText = RegistrationPesalinkResources.DeregistrationAccountAccountDetailText + " " + _viewModel.Parameter.Model.SelectedAccountPhoneNumber;

        }
    }
}
