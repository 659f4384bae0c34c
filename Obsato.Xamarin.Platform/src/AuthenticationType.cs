namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// The biometric method the device offers.
    /// </summary>
    public enum AuthenticationType
    {
        /// <summary>No supported biometric method.</summary>
        Unknown,
        Fingerprint,
        Face
    }
}
