// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that shows a
// Forms application. LoadApplication makes the application current and puts its pages on the
// (headless) platform; back goes to the pages first.
using AndroidX.AppCompat.App;
using FormsApplication = Xamarin.Forms.Application;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        private FormsApplication _formsApplication;
        private Platform _platform;
        private bool _started;

        /// <summary>The layout of the tab bar; nothing draws it.</summary>
        public static int TabLayoutResource { get; set; }

        /// <summary>The layout of the toolbar; nothing draws it.</summary>
        public static int ToolbarResource { get; set; }

        public override void OnBackPressed()
        {
            if (_platform != null && _platform.SendBackButtonPressed())
            {
                return;
            }
            base.OnBackPressed();
        }

        protected void LoadApplication(FormsApplication application)
        {
            if (!Forms.IsInitialized)
            {
                throw new System.InvalidOperationException("Call Xamarin.Forms.Forms.Init() before LoadApplication().");
            }
            FormsApplication.Current = application;
            _formsApplication = application;
            _platform?.Close();
            _platform = new Platform(this, application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!_started && _formsApplication != null)
            {
                _started = true;
                _formsApplication.SendStart();
            }
        }

        protected override void OnDestroy()
        {
            _platform?.Close();
            base.OnDestroy();
        }
    }
}
