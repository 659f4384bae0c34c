// Stand-in for Android.Runtime: the binding attributes and the runtime's hook for exceptions that
// escape a callback on the main thread (which end the app on Android).
using System;

namespace Android.Runtime
{
    /// <summary>Marks an int that the binding generator turned into an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class AndroidEnvironment
    {
        /// <summary>
        /// Raised for an exception that escapes a message of a looper. Unless a handler sets
        /// Handled, the exception goes on and ends the looper's thread, as it ends the app on Android.
        /// </summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static bool Raise(Exception exception)
        {
            var args = new RaiseThrowableEventArgs(exception);
            UnhandledExceptionRaiser?.Invoke(null, args);
            return args.Handled;
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }
}
