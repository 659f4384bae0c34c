namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Why a biometric sign-in did not go through. The blocking statuses clear the device's
    /// biometric settings.
    /// </summary>
    public enum AuthenticationResultStatus
    {
        AdministrationBlocked,
        PasswordSignInDetailsBlocked,
        BlockDelinked
    }
}
