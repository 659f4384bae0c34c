// Stand-in for Android.App.Application: the app's process-wide context. The host creates it once
// per launch, with its package name and itself as the system that runs the app's activities.
using System;
using Android.Content;

namespace Android.App
{
    public class Application : Context
    {
        private readonly string _packageName;

        public Application()
        {
        }

        internal Application(string packageName, IActivityHost host)
        {
            _packageName = packageName;
            ActivityHost = host;
            Context = this;
        }

        /// <summary>The running app's context, for code that has none at hand.</summary>
        public static Context Context { get; private set; }

        public override Context ApplicationContext => this;

        public override string PackageName => _packageName;

        internal IActivityHost ActivityHost { get; }
    }

    /// <summary>
    /// Not in Android's API: what the system does for an app's activities, done here by the host
    /// that plays the phone (the device stand-in).
    /// </summary>
    internal interface IActivityHost
    {
        /// <summary>Creates and shows an activity of the type once the current callback has returned.</summary>
        void StartActivity(Context caller, Type activityType);

        void FinishActivity(Activity activity);

        /// <summary>Answers through the activity's OnRequestPermissionsResult.</summary>
        void RequestPermissions(Activity activity, string[] permissions, int requestCode);
    }
}
