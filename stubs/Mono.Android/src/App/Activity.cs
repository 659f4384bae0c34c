// Stand-in for Android.App.Activity: one screen of the app, created and driven by the host. The
// host (the device stand-in) calls the Perform* entry points, hidden in Android, in the order
// Android does; the app overrides the On* callbacks.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        private Application _application;
        private Window _window;

        public Application Application => _application;

        public override Context ApplicationContext => _application;

        public Window Window => _window ??= new Window(this);

        /// <summary>Set once <see cref="Finish"/> was called.</summary>
        public bool IsFinishing { get; private set; }

        /// <summary>The layout last set as content; nothing draws it.</summary>
        public int ContentViewLayoutId { get; private set; }

        public void SetContentView(int layoutResID)
        {
            ContentViewLayoutId = layoutResID;
        }

        /// <summary>Asks the host to close this activity and show the one below.</summary>
        public void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Host.FinishActivity(this);
            }
        }

        /// <summary>The host answers through <see cref="OnRequestPermissionsResult"/>.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Host.RequestPermissions(this, permissions, requestCode);
        }

        /// <summary>The back key; by default the activity closes.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Called on every key and touch the activity is given, before it is handled.</summary>
        public virtual void OnUserInteraction()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        #region The host's entry points

        internal void PerformCreate(Application application, Bundle savedInstanceState)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            OnCreate(savedInstanceState);
        }

        internal void PerformStart() => OnStart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();

        #endregion
    }

    /// <summary>
    /// Declares an activity to the system (in the manifest): the one with MainLauncher is started
    /// when the app is launched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }

        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        /// <summary>The activity is closed as soon as another one is started over it.</summary>
        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }

        /// <summary>SingleTask: starting it again brings the one instance back to the top.</summary>
        public LaunchMode LaunchMode { get; set; }
    }
}
