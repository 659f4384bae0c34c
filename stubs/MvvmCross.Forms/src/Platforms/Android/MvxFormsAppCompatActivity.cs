// Stand-in for MvvmCross.Forms' app-compat activity (MvvmCross.Forms, monoandroid build), written
// from the project's callers: shows the setup's Forms application and starts the app.
using Android.OS;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;
using Xamarin.Forms.Platform.Android;

namespace MvvmCross.Forms.Platforms.Android.Views
{
    public class MvxFormsAppCompatActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Runs the setup if it has not run, loads its Forms application, then starts the
        /// registered app start unless it has started.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var setup = (MvxFormsAndroidSetup)MvxAndroidSetupSingleton.EnsureInitialized(this);
            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(setup.FormsApplication);
            RunAppStart();
        }

        /// <summary>A failure to start ends the app, as an exception on the main thread does.</summary>
        private async void RunAppStart()
        {
            if (Mvx.IoCProvider.CanResolve<IMvxAppStart>())
            {
                var appStart = Mvx.IoCProvider.Resolve<IMvxAppStart>();
                if (!appStart.IsStarted)
                {
                    await appStart.StartAsync();
                }
            }
        }
    }
}
