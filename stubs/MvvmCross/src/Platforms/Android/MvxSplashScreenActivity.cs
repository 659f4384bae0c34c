// Stand-in for MvvmCross's splash screen activity (MvvmCross, monoandroid build), written from
// the project's callers: the launcher activity that runs the setup and then starts the app.
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxSplashScreenActivity : Activity
    {
        protected const int NoContent = 0;

        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        /// <summary>Shows the splash layout, runs the setup once, then <see cref="RunAppStartAsync"/>.</summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
            {
                SetContentView(_resourceId);
            }
            MvxAndroidSetupSingleton.EnsureInitialized(this);
            StartApp(bundle);
        }

        /// <summary>Shows the first screen (the registered app start) and closes the splash screen.</summary>
        protected virtual async Task RunAppStartAsync(Bundle bundle)
        {
            if (Mvx.IoCProvider.CanResolve<IMvxAppStart>())
            {
                var appStart = Mvx.IoCProvider.Resolve<IMvxAppStart>();
                if (!appStart.IsStarted)
                {
                    await appStart.StartAsync();
                }
            }
            Finish();
        }

        /// <summary>A failure to start ends the app, as an exception on the main thread does.</summary>
        private async void StartApp(Bundle bundle)
        {
            await RunAppStartAsync(bundle);
        }
    }
}
