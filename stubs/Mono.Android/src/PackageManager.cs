// Stand-in for Android.Content.PM.PackageManager: what the phone knows of the installed app and of
// its own hardware. The device stand-in installs an app as its assembly, the package named after
// it; the phone is one with a fingerprint sensor.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureFingerprint = "android.hardware.fingerprint";

        public const string FeatureFace = "android.hardware.biometrics.face";

        private static readonly string[] SystemFeatures = { FeatureFingerprint };

        /// <summary>The installed package of the name; its version name is the app assembly's version.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == packageName)
                           ?? throw new NameNotFoundException(packageName);
            var version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                          ?? assembly.GetName().Version.ToString();
            return new PackageInfo { PackageName = packageName, VersionName = version.Split('+')[0] };
        }

        public bool HasSystemFeature(string featureName)
        {
            return SystemFeatures.Contains(featureName);
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }
    }

    /// <summary>What else GetPackageInfo is to return; the app asks for nothing more (0).</summary>
    [Flags]
    public enum PackageInfoFlags
    {
    }
}
