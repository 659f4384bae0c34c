/*
 * Works out which biometric options to show. This happens each time the view appears and again
 * after the register command finishes, because that command calls ShowAsync. The three flags form
 * a chain: availability comes from the sensor type, enabled needs availability plus
 * BiometricRegistration.Allowed, and the toggle needs enabled plus the stored registration flag.
 * So no flag can be true unless the one before it is. The register command checks
 * BiometricSigninEnabled before it may run.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using MvvmCross.ViewModels;
using Obsato.Xamarin.Platform;
using MerchantResources = LorvoVio.ViewModel.ViewModels.MerchantManagement.Resources;

namespace LorvoVio.ViewModel.ViewModels.MerchantSettings
{
    /// <summary>
    /// A merchant login's settings: biometric sign-in, offered where the phone has a fingerprint
    /// or face sensor, and allowed when no other user of the phone has registered it.
    /// </summary>
    public class MerchantSettingsViewModel : MvxViewModel
    {
        private bool _biometricSignInAvailable;
        private bool _biometricSigninEnabled;
        private bool _biometricSigninToggled;
        private string _enableBiometricSignInMessage;
        private string _biometricUnavailableMessage;

        public bool BiometricSignInAvailable
        {
            get => _biometricSignInAvailable;
            private set => SetProperty(ref _biometricSignInAvailable, value);
        }

        public bool BiometricSigninEnabled
        {
            get => _biometricSigninEnabled;
            private set => SetProperty(ref _biometricSigninEnabled, value);
        }

        /// <summary>
        /// The only flag with a public setter, so a bound switch can change it. ShowAsync
        /// overwrites it from the stored registration every time it runs.
        /// </summary>
        public bool BiometricSigninToggled
        {
            get => _biometricSigninToggled;
            set => SetProperty(ref _biometricSigninToggled, value);
        }

        public string EnableBiometricSignInMessage
        {
            get => _enableBiometricSignInMessage;
            private set => SetProperty(ref _enableBiometricSignInMessage, value);
        }

        public string BiometricUnavailableMessage
        {
            get => _biometricUnavailableMessage;
            private set => SetProperty(ref _biometricUnavailableMessage, value);
        }

        /// <summary>
        /// Takes the wanted state: true registers this phone for biometric sign-in, false
        /// removes it.
        /// </summary>
        public ICommand RegisterFingerprintMerchantCommand { get; }

        public MerchantSettingsViewModel()
        {
            RegisterFingerprintMerchantCommand = new CommandRegisterFingerprint(this);
        }

        /// <summary>
        /// Reloads on every appearance, so a registration changed elsewhere shows when the page is
        /// opened again.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            await ShowAsync();
        }

        internal async Task ShowAsync()
        {
            var authenticationType = StateModel.DependencyInjectionContainer.Resolve<IBiometricAuthentication>().GetAuthenticationType();
            BiometricSignInAvailable = authenticationType != AuthenticationType.Unknown;
            // The && short-circuits: Allowed is not awaited when no sensor is found, and the
            // stored flag on the next line is read only when sign-in is enabled.
            BiometricSigninEnabled = BiometricSignInAvailable && await BiometricRegistration.Allowed();
            BiometricSigninToggled = BiometricSigninEnabled && await ApplicationSettings.GetFingerprintRegistered();
            // Face gets the face message. Any other type, including Unknown, gets the fingerprint
            // message.
            EnableBiometricSignInMessage = authenticationType == AuthenticationType.Face ? MerchantResources.EnableFaceSignInMessage : MerchantResources.EnableFingerprintSignInMessage;
            // Example: with a sensor present and Allowed false, the message says another user has
            // registered the phone. With a sensor present and Allowed true, the message is empty.
            // With no sensor, the unavailable message wins whatever the other flags are.
            BiometricUnavailableMessage = !BiometricSignInAvailable ? MerchantResources.BiometricUnavailableMessage
                : !BiometricSigninEnabled ? MerchantResources.BiometricRegisteredToOtherUserMessage
                : string.Empty;
        }
    }
}
