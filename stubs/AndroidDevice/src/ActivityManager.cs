// Part of the device stand-in: the system's side of the app's activities. It creates each
// activity and drives its lifecycle as Android does: a started activity is created after the
// caller's callback returns, the one it covers is paused and stopped (and closed when it is
// NoHistory), a SingleTask activity started again is brought back, a finished activity is
// destroyed and the one below resumes, and permission requests are answered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidHost
{
    internal sealed class ActivityManager : IActivityHost
    {
        private readonly MainThread _main;
        private readonly List<Activity> _stack = new List<Activity>();

        public ActivityManager(MainThread main, string packageName)
        {
            _main = main;
            Application = new Application(packageName, this);
        }

        public Application Application { get; }

        /// <summary>The activity on screen; null once the last one has closed.</summary>
        public Activity Top => _stack.LastOrDefault();

        public void StartActivity(Context caller, Type activityType)
        {
            _main.Handler.Post(() => Launch(activityType));
        }

        public void FinishActivity(Activity activity)
        {
            _main.Handler.Post(() => Close(activity));
        }

        /// <summary>The user grants every permission asked.</summary>
        public void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var grants = permissions.Select(p => Permission.Granted).ToArray();
            _main.Handler.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, grants));
        }

        /// <summary>Creates and shows an activity of the type; on the main thread.</summary>
        public void Launch(Type activityType)
        {
            var declaration = activityType.GetCustomAttribute<ActivityAttribute>();
            var covered = Top;
            var existing = _stack.FirstOrDefault(a => a.GetType() == activityType);
            if (existing != null && declaration?.LaunchMode is LaunchMode.SingleTask or LaunchMode.SingleInstance)
            {
                if (existing != covered)
                {
                    covered.PerformPause();
                    foreach (var above in _stack.Skip(_stack.IndexOf(existing) + 1).Reverse().ToList())
                    {
                        _stack.Remove(above);
                        above.PerformStop();
                        above.PerformDestroy();
                    }
                    existing.PerformStart();
                    existing.PerformResume();
                }
                return;
            }

            covered?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(activityType);
            _stack.Add(activity);
            activity.PerformCreate(Application, null);
            activity.PerformStart();
            activity.PerformResume();
            if (covered != null)
            {
                covered.PerformStop();
                if (covered.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                {
                    _stack.Remove(covered);
                    covered.PerformDestroy();
                }
            }
        }

        /// <summary>Closes every activity, top first, as when the phone shuts the app down.</summary>
        public void CloseAll()
        {
            while (Top != null)
            {
                Close(Top);
            }
        }

        private void Close(Activity activity)
        {
            var index = _stack.IndexOf(activity);
            if (index < 0)
            {
                return;
            }
            var wasTop = index == _stack.Count - 1;
            _stack.RemoveAt(index);
            if (wasTop)
            {
                activity.PerformPause();
                Top?.PerformStart();
                Top?.PerformResume();
                activity.PerformStop();
            }
            activity.PerformDestroy();
        }
    }
}
