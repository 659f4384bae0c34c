// Stand-in for MvvmCross, written from the project's callers.
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>
    /// Entry point to the application-wide services.
    /// </summary>
    public static class Mvx
    {
        private static readonly IMvxIoCProvider Provider = new MvxIoCContainer();

        /// <summary>
        /// The one container of the process; it exists from first use, so setup, the app and
        /// tests all register in and resolve from the same registry.
        /// </summary>
        public static IMvxIoCProvider IoCProvider => Provider;
    }
}
