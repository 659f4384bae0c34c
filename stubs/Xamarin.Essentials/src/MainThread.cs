// Part of the Xamarin.Essentials replacement: the app's main (UI) thread. It is the thread of the
// Xamarin.Forms platform that the device installs, so calls go through Forms' Device, whose
// platform services the device provides.
using System;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !global::Xamarin.Forms.Device.IsInvokeRequired;

        /// <summary>
        /// Runs at once when already on the main thread, else queues the action there.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                global::Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
            }
        }
    }
}
