// Stand-in for MvvmCross.Forms' Android activities (MvvmCross.Forms, monoandroid build), written
// from the project's callers: the splash screen that names the app's setup, and the activity
// that shows the Forms application and starts it.
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Platforms.Android.Views
{
    public abstract class MvxFormsSplashScreenActivity<TMvxAndroidSetup, TApplication, TFormsApplication> : MvxSplashScreenActivity
        where TMvxAndroidSetup : MvxFormsAndroidSetup<TApplication, TFormsApplication>, new()
        where TApplication : class, IMvxApplication, new()
        where TFormsApplication : Application, new()
    {
        protected MvxFormsSplashScreenActivity(int resourceId = NoContent) : base(resourceId)
        {
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }
    }
}
