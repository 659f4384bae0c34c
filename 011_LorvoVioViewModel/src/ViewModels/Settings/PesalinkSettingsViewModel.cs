/*
 * Shows in settings whether the customer is registered for PesaLink and routes the one Continue
 * button to registration or deregistration. Initialize runs the nested operation, which builds a
 * PesalinkRegistration, asks whether the customer is registered, loads the accounts, stores the
 * model in Parameter and then sets Status. Setting Status refreshes StatusText and ContinueText,
 * which are derived from it, and ContinueCommand reads Status and Parameter when it runs to pick
 * the screen. The PESALINK_REG attribute lets CommandMenuNavigation open this screen from the
 * menu.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.Pesalink;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.DeregistrationAccount;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.RegistrationAccount;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Settings
{
    /// <summary>
    /// Whether the customer's mobile number receives PesaLink payments into an account, and the
    /// way to register an account or to deregister the linked one.
    /// </summary>
    [MenuNavigation("PESALINK_REG")]
    public class PesalinkSettingsViewModel : MvxNavigationViewModel
    {
        private PesalinkRegisterStatus _status;

        public PesalinkRegisterStatus Status
        {
            get => _status;
            // SetProperty notifies only Status; the two texts are computed from it, so their
            // notifications are raised here by hand, even when the value did not change.
            private set
            {
                SetProperty(ref _status, value);
                RaisePropertyChanged(nameof(StatusText));
                RaisePropertyChanged(nameof(ContinueText));
            }
        }

        /// <summary>
        /// Any status other than the two handled ones gives an empty string, for this label and for
        /// the button text below.
        /// </summary>
        public string StatusText => Status == PesalinkRegisterStatus.CanDeregister ? RegistrationPesalinkResources.SettingsRegisteredText
            : Status == PesalinkRegisterStatus.CanRegister ? RegistrationPesalinkResources.SettingsNotRegisteredText : string.Empty;

        public string ContinueText => Status == PesalinkRegisterStatus.CanDeregister ? RegistrationPesalinkResources.SettingsDeregisterText
            : Status == PesalinkRegisterStatus.CanRegister ? RegistrationPesalinkResources.SettingsRegisterText : string.Empty;

        public ICommand ContinueCommand { get; }

        /// <summary>
        /// Null until the operation finishes; Continue passes it unchanged to whichever screen it
        /// opens.
        /// </summary>
        internal ParameterRegistrationPesalink Parameter { get; private set; }

        public PesalinkSettingsViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            // Continue reads Status when the command runs, so the command follows whatever status
            // the operation last set.
            ContinueCommand = new CommandNavigate(Continue);
        }

        /// <summary>
        /// Asks the bank whether the customer is registered, then for the accounts that can be
        /// registered or deregistered, which depend on the answer.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitialize(this).ExecuteAsync();
        }

        /// <summary>
        /// A status not yet known offers neither registration nor deregistration.
        /// </summary>
        private Task Continue()
        {
            switch (Status)
            {
                case PesalinkRegisterStatus.CanRegister:
                    return NavigationService.Navigate<RegistrationAccountViewModel, ParameterRegistrationPesalink>(Parameter);
                case PesalinkRegisterStatus.CanDeregister:
                    return NavigationService.Navigate<DeregistrationAccountViewModel, ParameterRegistrationPesalink>(Parameter);
                default:
                    return Task.CompletedTask;
            }
        }

        private class OperationInitialize : OperationBaseAsynchronous
        {
            private readonly PesalinkSettingsViewModel _viewModel;

            public OperationInitialize(PesalinkSettingsViewModel viewModel)
            {
                _viewModel = viewModel;
                // Keeps the activity indicator up across both gateway calls.
                ShowActivityIndicator = true;
            }

            public override async Task ExecuteImplementationAsync()
            {
                var model = new PesalinkRegistration();
                var registered = await model.IsRegisteredForPesaLink();
                // Accounts are loaded whatever the answer, because both the registration and the
                // deregistration screens read them from this same model.
                await model.GetAccounts();
                // Parameter is set before Status so that, once the new status enables a branch in
                // Continue, the parameter that branch passes is already in place.
                _viewModel.Parameter = new ParameterRegistrationPesalink(model);
                // A registered customer is offered deregistration; an unregistered one,
                // registration.
                _viewModel.Status = registered ? PesalinkRegisterStatus.CanDeregister : PesalinkRegisterStatus.CanRegister;
            }
        }
    }
}
