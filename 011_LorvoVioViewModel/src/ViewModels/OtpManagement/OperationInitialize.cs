using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.OtpManagement
{
    /// <summary>
    /// Reads the SMS and e-mail settings from the bank; the one whose value is set is the current
    /// choice.
    /// </summary>
    internal class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly OtpManagementViewModel _viewModel;

        public OperationInitialize(OtpManagementViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var otpManagement = _viewModel.Parameter.OtpManagement;
            await otpManagement.GetOtpSettings();
            _viewModel.SetOtpSettings(otpManagement.SmsSettings, otpManagement.EmailSettings);
        }
    }
}
