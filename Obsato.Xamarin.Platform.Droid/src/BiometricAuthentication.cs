using Android.App;
using Android.Content.PM;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The biometric sign-in the device's hardware offers.
    /// </summary>
    public class BiometricAuthentication : IBiometricAuthentication
    {
        /// <summary>A fingerprint sensor wins over face recognition; Unknown when the device has neither.</summary>
        public AuthenticationType GetAuthenticationType()
        {
            var packageManager = Application.Context.PackageManager;
            if (packageManager.HasSystemFeature(PackageManager.FeatureFingerprint))
            {
                return AuthenticationType.Fingerprint;
            }

            return packageManager.HasSystemFeature(PackageManager.FeatureFace) ? AuthenticationType.Face : AuthenticationType.Unknown;
        }
    }
}
