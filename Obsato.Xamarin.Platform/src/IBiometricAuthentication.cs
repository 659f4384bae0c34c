namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// The device's biometric sign-in.
    /// </summary>
    public interface IBiometricAuthentication
    {
        /// <summary>The biometric method the device offers, Unknown when there is none.</summary>
        AuthenticationType GetAuthenticationType();
    }
}
