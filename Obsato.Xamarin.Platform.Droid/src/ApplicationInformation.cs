using Android.App;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The installed app's facts, from its package.
    /// </summary>
    public class ApplicationInformation : IApplicationInformation
    {
        /// <summary>The package's version name, e.g. 1.0.0.</summary>
        public string VersionString
        {
            get
            {
                var context = Application.Context;
                return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            }
        }
    }
}
