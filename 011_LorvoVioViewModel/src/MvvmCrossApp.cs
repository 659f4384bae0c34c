using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.IoC.MvvmCross;
using Obsato.Xamarin.Forms.View.Controls;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ProcessingActivity;
using LorvoVio.ViewModel.Customisation;
using LorvoVio.ViewModel.ViewModels.Welcome;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.ViewModel
{
    /// <summary>
    /// The app as MvvmCross starts it: registers the services the app resolves, starts the model
    /// and the view-model state, and names the first screen. The platform's own services
    /// (IDeviceInfo, ISecureStorage, IPreferences, ISessionManager, IApplicationInformation…) are
    /// registered by the platform setup before Initialize runs, since the model reads them at
    /// once.
    /// </summary>
    public class MvvmCrossApp : MvxApplication
    {
        /// <summary>
        /// The embedded device settings (015 DeviceCustomisation), read once at start.
        /// </summary>
        internal const string DeviceCustomisationResourcePath = "LorvoVio.ViewModel.DeviceCustomisation.json";

        public override void Initialize()
        {
            var ioc = Mvx.IoCProvider;

            ioc.RegisterSingleton(FileHelper.GetObjectFromResourcePath<DeviceCustomisation>(typeof(MvvmCrossApp).Assembly, DeviceCustomisationResourcePath));

            ioc.RegisterSingleton<IAppDynamics>(new AppDynamicsAnalytics());
            ioc.LazyConstructAndRegisterSingleton<IAlert, Alert>();
            ioc.LazyConstructAndRegisterSingleton<IActivityIndicator, ActivityIndicator>();
            ioc.LazyConstructAndRegisterSingleton<IActivityProcessing, ActivityProcessing>();

            // Analytics reads IAppDynamics as it initialises, so that comes first.
            var analytics = new AnalyticsAppDynamics();
            analytics.Initialize();
            ioc.RegisterSingleton<IHandleAnalytics>(analytics);
            ioc.LazyConstructAndRegisterSingleton<IExceptionHandler, SessionExpiryExceptionHandler>();

            // The model registers the gateway's services in the same container; the view-model
            // state passes on the model's notifications, so it starts after the model.
            StateModel.Initialise(new DependencyInjectionContainer(), new DebugLogger(), ioc.Resolve<IAppDynamics>());
            StateViewModel.Initialise(analytics);

            RegisterFirstScreen();
        }

        /// <summary>
        /// Names the screen the app opens on.
        /// </summary>
        private void RegisterFirstScreen()
        {
            RegisterAppStart<WelcomeViewModel>();
        }
    }
}
