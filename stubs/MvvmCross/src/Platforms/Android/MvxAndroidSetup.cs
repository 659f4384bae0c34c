// Stand-in for MvvmCross's Android setup (MvvmCross, monoandroid build), written from the
// project's callers: the platform's part of the setup chain, run once per app process by the
// first activity that starts.
using System;
using Android.Content;
using MvvmCross.Core;
using MvvmCross.Platforms.Android.Presenters;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup : MvxSetup
    {
        /// <summary>The context setup was started from: the activity the app was launched with.</summary>
        protected Context SetupContext { get; private set; }

        public virtual void PlatformInitialize(Context context)
        {
            SetupContext = context;
        }

        protected abstract override IMvxAndroidViewPresenter CreateViewPresenter();
    }

    /// <summary>
    /// Runs the registered setup once per app process (per Android Application): the splash screen
    /// registers its setup type, and whichever activity starts first runs it.
    /// </summary>
    public static class MvxAndroidSetupSingleton
    {
        private static Func<MvxAndroidSetup> _createSetup;
        private static MvxAndroidSetup _setup;
        private static Context _setupApplication;

        public static void RegisterSetupType<TMvxAndroidSetup>() where TMvxAndroidSetup : MvxAndroidSetup, new()
        {
            _createSetup = () => new TMvxAndroidSetup();
        }

        /// <summary>The setup of the app that <paramref name="context"/> belongs to, run first if it has not run.</summary>
        public static MvxAndroidSetup EnsureInitialized(Context context)
        {
            var application = context.ApplicationContext;
            if (_setup == null || _setupApplication != application)
            {
                var setup = (_createSetup ?? throw new InvalidOperationException("No setup type is registered; the splash screen activity registers it."))();
                setup.PlatformInitialize(context);
                setup.Initialize();
                _setup = setup;
                _setupApplication = application;
            }
            return _setup;
        }
    }
}
