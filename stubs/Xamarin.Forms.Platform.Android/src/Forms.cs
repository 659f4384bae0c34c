// Stand-in for Xamarin.Forms.Forms (Xamarin.Forms.Platform.Android): Init installs the Android
// platform of Xamarin.Forms. Here it is headless: it runs on the host's main looper (the device
// stand-in's UI thread), and nothing draws.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static Looper _initializedLooper;

        /// <summary>
        /// Whether Init has run in this app's process, i.e. for the current main looper; a host
        /// that launches the app again starts a new main looper, and Forms is set up again.
        /// </summary>
        public static bool IsInitialized => _initializedLooper != null && _initializedLooper == Looper.MainLooper;

        /// <summary>The activity (or application) Forms was last initialised with.</summary>
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
            {
                return;
            }
            var looper = Looper.MainLooper
                         ?? throw new InvalidOperationException("Forms runs on the main looper, which the host has not prepared.");

            // Android loads the app's assemblies at start; Forms finds renderers, effects and
            // dependencies by scanning the loaded ones.
            LoadWithReferences(activity.GetType().Assembly, new HashSet<string>());

            Device.PlatformServices = new AndroidPlatformServices(looper);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.SetFlags(Array.Empty<string>());
            // The ticker of a previous launch belonged to its looper.
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            _initializedLooper = looper;
        }

        private static void LoadWithReferences(Assembly assembly, HashSet<string> seen)
        {
            if (!seen.Add(assembly.FullName))
            {
                return;
            }
            foreach (var reference in assembly.GetReferencedAssemblies())
            {
                try
                {
                    LoadWithReferences(Assembly.Load(reference), seen);
                }
                catch (System.IO.IOException)
                {
                    // A reference that is not deployed is not used at run time.
                }
            }
        }
    }

    /// <summary>Registers an Android renderer for a Forms element type.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
