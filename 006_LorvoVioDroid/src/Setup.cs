using Obsato.Xamarin.Forms.View.MVVMCross.Android;
using Obsato.Xamarin.Platform;
using Obsato.Xamarin.Platform.Droid;
using Obsato.Xamarin.Platform.FilePicker;
using Obsato.Xamarin.Platform.Launcher;
using Obsato.Xamarin.Platform.MediaPicker;
using LorvoVio.View;
using LorvoVio.ViewModel;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;

namespace LorvoVio.Droid
{
    /// <summary>
    /// The app's MvvmCross setup on Android: the platform's services, which the app and the model
    /// read as soon as they start, and the page presenter that gives close-aware pages their close
    /// button.
    /// </summary>
    public class Setup : ExtendedForPopupSetup<MvvmCrossApp, App>
    {
        /// <summary>
        /// Runs before MvvmCrossApp.Initialize. Each service is one instance for the whole app: the
        /// session manager's inactivity timer must be the one every activity extends.
        /// </summary>
        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            base.InitializeFirstChance(iocProvider);
            iocProvider.RegisterSingleton<IDeviceInfo>(new DeviceInfo());
            iocProvider.RegisterSingleton<IApplicationInformation>(new ApplicationInformation());
            iocProvider.RegisterSingleton<ISessionManager>(new SessionManager());
            iocProvider.RegisterSingleton<IPreferences>(new Preferences());
            iocProvider.RegisterSingleton<ISecureStorage>(new SecureStorage());
            iocProvider.RegisterSingleton<IBiometricAuthentication>(new BiometricAuthentication());
            iocProvider.RegisterSingleton<IFilePicker>(new FilePicker());
            iocProvider.RegisterSingleton<IMediaPicker>(new MediaPicker());
            iocProvider.RegisterSingleton<ILauncher>(new Launcher());
        }

        protected override IMvxFormsPagePresenter CreateFormsPagePresenter(IMvxFormsViewPresenter viewPresenter)
        {
            return new ContentPageFormsViewPresenter(viewPresenter);
        }
    }
}
