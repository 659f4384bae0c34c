/*
 * Holds the OTP choice as one enum, SelectedOtpSettingType, mirrored into UseSMS and UseEmail. The
 * setters of all three feed each other, so they stay in step whichever one a binding changes.
 * Initialize runs OperationInitialize, which reads the settings into the OtpManagement model held
 * by Parameter and then calls SetOtpSettings. That method fills the labels and texts and sets both
 * the original and the selected type. UpdateCommand is given this view model.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.OtpManagement;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.OtpManagement
{
    /// <summary>
    /// Chooses how one-time passwords are sent: by SMS or by e-mail. The e-mail choice is offered
    /// only when the bank says so (an e-mail address is registered); the two radio buttons select
    /// SelectedOtpSettingType.
    /// </summary>
    [MenuNavigation("OTP_MGMT")]
    public class OtpManagementViewModel : MvxViewModel
    {
        private OtpSettingType _selectedOtpSettingType;
        private bool _useSms;
        private bool _useEmail;
        private string _smsLabel;
        private string _smsText;
        private bool _emailEnabled;
        private string _emailLabel;
        private string _emailText;

        public ParameterOtpManagement Parameter { get; }

        /// <summary>
        /// The setting as the bank has it.
        /// </summary>
        public OtpSettingType OriginalOtpSettingType { get; private set; }

        public OtpSettingType SelectedOtpSettingType
        {
            get => _selectedOtpSettingType;
            // Setting the type sets both booleans. The one turning true calls back into this
            // setter with the same value, and SetProperty then finds no change, so the loop ends
            // after one round.
            set
            {
                SetProperty(ref _selectedOtpSettingType, value);
                UseSMS = value == OtpSettingType.SMS;
                UseEmail = value == OtpSettingType.Email;
            }
        }

        public bool UseSMS
        {
            get => _useSms;
            set
            {
                // Only a change to true selects SMS. Clearing it does nothing here, since the enum
                // setter clears it when Email is chosen. Example: when the SMS button turns on,
                // SelectedOtpSettingType becomes SMS, which sets UseEmail to false.
                if (SetProperty(ref _useSms, value) && value) SelectedOtpSettingType = OtpSettingType.SMS;
            }
        }

        public bool UseEmail
        {
            get => _useEmail;
            set
            {
                if (SetProperty(ref _useEmail, value) && value) SelectedOtpSettingType = OtpSettingType.Email;
            }
        }

        public string SmsLabel
        {
            get => _smsLabel;
            set => SetProperty(ref _smsLabel, value);
        }

        public string SmsText
        {
            get => _smsText;
            set => SetProperty(ref _smsText, value);
        }

        public bool EmailEnabled
        {
            get => _emailEnabled;
            set => SetProperty(ref _emailEnabled, value);
        }

        public string EmailLabel
        {
            get => _emailLabel;
            set => SetProperty(ref _emailLabel, value);
        }

        public string EmailText
        {
            get => _emailText;
            set => SetProperty(ref _emailText, value);
        }

        public ICommand UpdateCommand { get; }

        public OtpManagementViewModel(IMvxNavigationService navigationService)
        {
            // Each view model gets its own new OtpManagement model, and OperationInitialize reads
            // the bank's settings into it.
            Parameter = new ParameterOtpManagement(new Model.OtpManagement.OtpManagement());
            UpdateCommand = new CommandUpdate(this, navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitialize(this).ExecuteAsync();
        }

        internal void SetOtpSettings(OtpSettings smsSettings, OtpSettings emailSettings)
        {
            SmsLabel = smsSettings.Label;
            SmsText = smsSettings.Text;
            EmailEnabled = emailSettings.IsEnabled;
            EmailLabel = emailSettings.Label;
            EmailText = emailSettings.Text;
            // The e-mail setting's Value alone decides: true makes e-mail the current choice, and
            // false falls back to SMS. The SMS setting's value is not read.
            OriginalOtpSettingType = emailSettings.Value ? OtpSettingType.Email : OtpSettingType.SMS;
            // Set after the original, so the selection starts equal to the bank's setting and both
            // booleans match it.
            SelectedOtpSettingType = OriginalOtpSettingType;
        }
    }
}
