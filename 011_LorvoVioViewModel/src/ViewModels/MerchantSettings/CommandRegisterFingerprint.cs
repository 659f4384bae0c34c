using System;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using Obsato.Xamarin.Platform;

namespace LorvoVio.ViewModel.ViewModels.MerchantSettings
{
    /// <summary>
    /// Registers the phone for biometric sign-in, or removes it, with the phone's device secret:
    /// a random value made once and kept in secure storage, which the bank holds for the
    /// registration.
    /// </summary>
    public class CommandRegisterFingerprint : CommandBaseActivityIndicatorAsync
    {
        public const string DeviceSecretKey = "BiometricDeviceSecret";

        private readonly MerchantSettingsViewModel _viewModel;

        public CommandRegisterFingerprint(MerchantSettingsViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            return _viewModel.BiometricSigninEnabled;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var secureStorage = StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>();
            var secret = await secureStorage.Get(DeviceSecretKey);
            if (string.IsNullOrEmpty(secret))
            {
                secret = Guid.NewGuid().ToString("N");
                await secureStorage.Set(DeviceSecretKey, secret);
            }

            var response = parameter is bool register && register
                ? await StateModel.Authentication.RegisterFingerprint(secret)
                : await StateModel.Authentication.UnregisterFingerprint(secret);
            if (!response.Success)
            {
                throw new InvalidOperationException(response.Message);
            }

            await _viewModel.ShowAsync();
        }
    }
}
