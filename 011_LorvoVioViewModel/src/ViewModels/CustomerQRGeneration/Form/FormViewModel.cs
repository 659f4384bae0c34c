/*
 * Collects a nickname and a required city for the account handed in by Prepare, asks the bank's QR
 * service to create the account's code, keeps it on the phone if offline use is on, then shows it
 * as new. The constructor puts both fields in one form, so the submit command checks them
 * together. The command reaches back into this view model for the account, the fields, the toggle
 * and the navigation service, so Prepare must have run before it executes.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.SavedQR;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.ShowQR;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRCodeGeneration;
using Obsato.DotNetStandard.ViewModel.Input;
using QRResources = LorvoVio.ViewModel.ViewModels.QRPayment.Resources;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Form
{
    /// <summary>
    /// Creates the QR code of an account: the bank generates it for the city given; with offline
    /// use on, it is kept on the phone under its nickname (or the account's name).
    /// </summary>
    public class FormViewModel : MvxViewModel<ListItemAccount>
    {
        private readonly IMvxNavigationService _navigationService;
        private ListItemAccount _account;

        public FormViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            Nickname = new FormField();
            CustomerCity = new FormField();
            // Only the city has a rule, so an empty nickname passes and is filled in at submit.
            CustomerCity.AddValidation(new FormFieldValidationRequired(QRResources.CityRequiredMessage));
            QRForm = new Obsato.DotNetStandard.ViewModel.Input.Form();
            QRForm.AddField(Nickname);
            QRForm.AddField(CustomerCity);
            // The command holds this view model and reads its private fields when it runs.
            SubmitCommand = new CommandSubmit(this);
        }

        public Obsato.DotNetStandard.ViewModel.Input.Form QRForm { get; }

        public FormField Nickname { get; }

        public FormField CustomerCity { get; }

        public bool IsOfflineUsageToggled { get; set; }

        public string SubmitButtonTitleText => QRResources.GenerateQRCodeButtonText;

        public ICommand SubmitCommand { get; }

        public override void Prepare(ListItemAccount account)
        {
            // Must run before submit, which reads the account's number and branch from it.
            _account = account;
        }

        private class CommandSubmit : CommandBaseActivityIndicatorAsync
        {
            private readonly FormViewModel _viewModel;

            public CommandSubmit(FormViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// Validate marks each invalid field; the message it gives back is not used, and only
            /// IsValid decides.
            /// </summary>
            public override bool MayContinueWithExecute()
            {
                _viewModel.QRForm.Validate(out string invalidityMessage);
                return _viewModel.QRForm.IsValid;
            }

            public override async Task ExecuteImplementationAsync(object parameter)
            {
                var account = _viewModel._account;
                // The service comes from the landing's static property, which resolves it from the
                // gateway container on each use.
                var response = await LandingViewModel.Service.GenerateQRCode(new QRCodeGenerateRequest
                {
                    ActNo = account.AccountNumber,
                    BrnCode = account.BranchCode,
                    TcSelected = "true",
                    City = _viewModel.CustomerCity.GetValueAsString()
                });
                // A nickname of only spaces counts as empty, so the account's description is used;
                // otherwise it is trimmed, so "  Rent " becomes "Rent".
                var nickname = string.IsNullOrWhiteSpace(_viewModel.Nickname.GetValueAsString()) ? account.Description : _viewModel.Nickname.GetValueAsString().Trim();
                var qrCode = response.Content.GeneratedQRCode;
                // A code saved for the same account and nickname replaces the older one.
                if (_viewModel.IsOfflineUsageToggled)
                {
                    new SavedQRCode { Nickname = nickname, AccountNumber = account.AccountNumber, QRCode = qrCode }.Save();
                }

                // true marks the code as just created; codes opened from the saved list pass
                // false.
                await _viewModel._navigationService.Navigate<ShowQRViewModel, ParameterShowQR>(new ParameterShowQR(qrCode, nickname, true));
            }
        }
    }
}
