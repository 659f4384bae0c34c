/*
 * Offers biometric sign-in through a confirmation alert. It exits early if the account holder has
 * already seen the offer, if the device reports an Unknown biometric type, or if the app settings
 * say a fingerprint is already registered on this device. When the account summary says biometrics
 * are registered elsewhere, a stored flag limits that prompt to a single showing. If the alert
 * returns true, the settings command is run.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.BiometricAuthentication;
using LorvoVio.ViewModel.Shared;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using Obsato.Xamarin.Platform;
using MvvmCross.Navigation;
using GatewayModelConnector = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Connector.Model;

using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;
using BiometricResources = LorvoVio.ViewModel.BiometricAuthentication.Resources;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    public class OperationInitializeFingerprintEnableConfirmation : OperationBaseAsynchronous
    {
        private readonly Obsato.Xamarin.Platform.IAlert _alert;
        private readonly IMvxNavigationService _navigationService;
        private readonly AccountsViewModel _viewModel;

        public OperationInitializeFingerprintEnableConfirmation(IMvxNavigationService navigationService,
            Obsato.Xamarin.Platform.IAlert alert, AccountsViewModel viewModel)
        {
            _alert = alert;
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            if (StateModel.AccountHolder.HasSeenFingerprintConfirmation)
            {
                return;
            }

            var authenticationType = StateModel.DependencyInjectionContainer.Resolve<Obsato.Xamarin.Platform.IBiometricAuthentication>().GetAuthenticationType();

            if (authenticationType != AuthenticationType.Unknown)
            {
                if (await ApplicationSettings.GetFingerprintRegistered() == false)
                {
                    // The offer is marked as seen before any alert or early return, so later runs
                    // of this operation stop at the first check even when no alert was shown.
                    StateModel.AccountHolder.HasSeenFingerprintConfirmation = true;
                    if (_viewModel.AccountSummary.FingerprintRegistered)
                    {
                        // This flag is kept in ApplicationSettings and set before the alert
                        // appears, so the registered-elsewhere prompt shows once even if the user
                        // cancels. The not-registered case has no such stored flag and relies only
                        // on HasSeenFingerprintConfirmation.
                        var alreadyHasBeenPrompted = await ApplicationSettings.GetHavePromptedUserForSecondaryDevice();
                        if (alreadyHasBeenPrompted)
                                return;
                        await ApplicationSettings.SetHavePromptedUserForSecondaryDevice(true);
                    }

                    if (await _alert.Show(BiometricResources.FingerprintConfirmationTitle, GetDisplayMessage(authenticationType, _viewModel.AccountSummary.FingerprintRegistered),
                        ViewModelResources.UserAlertDialogCancelButtonText, ViewModelResources.AlertDialogAcceptButtonText))
                    {
                        await new CommandSettings(_navigationService).ExecuteAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the text by two facts. For example, Face with registration true gives
        /// FaceRegisteredOnAnotherDevice, and Face with registration false gives
        /// FaceNotRegisteredOnDevice. Any type other than Face gets the fingerprint wording.
        /// </summary>
        private string GetDisplayMessage(AuthenticationType authenticationType, bool isFingerprintRegisteredReceivedFromModel)
        {
            if (isFingerprintRegisteredReceivedFromModel)
            {
                if (authenticationType == AuthenticationType.Face)
                {
                    return BiometricResources.FaceRegisteredOnAnotherDevice;
                }
                return BiometricResources.FingerprintRegisteredOnAnotherDevice;

            }

            if (authenticationType == AuthenticationType.Face)
            {
                return BiometricResources.FaceNotRegisteredOnDevice;

            }

            return BiometricResources.FingerprintNotRegisteredOnDevice;
        }


    }
}
