// Stand-in for Android.Content.Context: the app's handle on its environment (its package, its
// resources, the system that starts its activities).
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        private Resources _resources;

        /// <summary>The app's Application, whose host runs the activities.</summary>
        public abstract Context ApplicationContext { get; }

        public virtual string PackageName => ApplicationContext.PackageName;

        public virtual Resources Resources => _resources ??= new Resources();

        public virtual ContentResolver ContentResolver => new ContentResolver();

        public virtual PackageManager PackageManager => new PackageManager();

        /// <summary>
        /// Asks the system to start an activity of the type. As on Android, it is created later,
        /// once the caller's current callback has returned.
        /// </summary>
        public virtual void StartActivity(Type type)
        {
            Host.StartActivity(this, type);
        }

        internal IActivityHost Host =>
            (ApplicationContext as Application)?.ActivityHost
            ?? throw new InvalidOperationException("No host runs this app's activities.");
    }
}
