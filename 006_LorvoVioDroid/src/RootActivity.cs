/*
 * Hosts the MvvmCross Forms app on Android: OnCreate initialises maps, popups, Essentials and
 * platform plugins, records itself for alerts, and may block screen capture based on the resolved
 * device customisation. Later, each user interaction extends the session inactivity window, and
 * permission results reach Essentials before the base handler.
 */
using Obsato.Xamarin.Forms.View.Controls.Android;
using Obsato.Xamarin.Platform;
using Obsato.Xamarin.Platform.Droid;
using LorvoVio.Droid.Internals;
using LorvoVio.ViewModel.Customisation;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross;
using MvvmCross.Forms.Platforms.Android.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;

namespace LorvoVio.Droid
{
    /// <summary>
    /// SingleTask keeps a single instance, and the listed configuration changes stop rotation or
    /// resizing from recreating the activity.
    /// </summary>
    [Activity(Theme = "@style/MainTheme.Splash", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask)]
    public class RootActivity : MvxFormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set statically so alerts can be shown from code that holds no activity reference.
            DynamicMessageAlert.CurrentActivity = this;

            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.TabbarToolbar;

            Xamarin.FormsMaps.Init(this, bundle);
            InitializeRgPopupPlugin.Initialize(this);
            Xamarin.Essentials.Platform.Init(this, bundle);

            FeaturePluginPlatformInitialize.Initialize();

            ActivityLifecycleContextListener.Initialize(Application);

            var device = Mvx.IoCProvider.Resolve<DeviceCustomisation>();
            if (!device.AllowScreenshots)
            {
                // The secure flag blocks screenshots and screen recording of this window.
                Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            }
        }

        public override void OnUserInteraction()
        {
            base.OnUserInteraction();
            // Every touch or key press counts as activity and postpones the inactivity timeout.
            Mvx.IoCProvider.Resolve<ISessionManager>().InactivitySessionExtend();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum]Permission[] grantResults)
        {
            // Essentials needs these results so its pending permission requests can complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
