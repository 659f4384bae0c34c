/*
 * Android launcher activity that shows a splash layout while the MvvmCross Forms app starts, then
 * opens RootActivity; screenshot blocking comes from the DeviceCustomisation registered in the IoC
 * container.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using LorvoVio.View;
using LorvoVio.ViewModel;
using LorvoVio.ViewModel.Customisation;
using MvvmCross;
using MvvmCross.Forms.Platforms.Android.Views;

namespace LorvoVio.Droid
{
    /// <summary>
    /// NoHistory keeps this splash off the back stack, so Back from RootActivity does not return
    /// here.
    /// </summary>
    [Activity(MainLauncher = true, Icon = "@mipmap/icon", Theme = "@style/MainTheme.Splash", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class LaunchScreen : MvxFormsSplashScreenActivity<Setup, MvvmCrossApp, App>
    {
        public LaunchScreen() : base(Resource.Layout.activity_launch_screen)
        {
        }

        protected override Task RunAppStartAsync(Bundle bundle)
        {
            var deviceCustomisation = Mvx.IoCProvider.Resolve<DeviceCustomisation>();
            if (!deviceCustomisation.AllowScreenshots)
            {
                // The Secure flag is set on this activity's own window only.
                Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            }
            StartActivity(typeof(RootActivity));
            // Returns an already finished task, so startup does not wait on RootActivity.
            return Task.CompletedTask;
        }
    }
}
