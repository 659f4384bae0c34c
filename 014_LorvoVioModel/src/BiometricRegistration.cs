/*
 * Decides whether biometric sign-in may be registered for the current user, and clears the stored
 * biometric settings. All state is read and written through ApplicationSettings.
 */
using Obsato.Xamarin.Platform;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.Model
{
    public static class BiometricRegistration
    {
        /// <summary>
        /// Allowed whenever no fingerprint is registered yet. Otherwise it is allowed only if the
        /// registered username equals the active one ignoring case, so "ABC" and "abc" match.
        /// </summary>
        public static async Task<bool> Allowed()
        {
            if (!await ApplicationSettings.GetFingerprintRegistered())
            {
                return true;
            }

            var userRegisteredForFingerprint = await ApplicationSettings.GetUsernameRequiringBiometricSignIn();
            var activeUsername = await ApplicationSettings.GetUsernameActiveUsername();

            return string.Equals(userRegisteredForFingerprint, activeUsername, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only these three statuses clear the settings; any other status leaves them as they are.
        /// </summary>
        public static async Task ClearBiometricSettingsWhenBlocked(AuthenticationResultStatus status)
        {
            var authenticationStatusesWhichShouldBlockUser = new List<AuthenticationResultStatus> {
                AuthenticationResultStatus.AdministrationBlocked,
                AuthenticationResultStatus.PasswordSignInDetailsBlocked,
                AuthenticationResultStatus.BlockDelinked
            };

            if (authenticationStatusesWhichShouldBlockUser.Contains(status)) {
                await ClearBiometricSettings();
            }
        }

        /// <summary>
        /// Resets the stored username and the registered flag, after which Allowed returns true for
        /// any user.
        /// </summary>
        public static async Task ClearBiometricSettings()
        {
            await ApplicationSettings.SetUsernameRequiringBiometricSignIn(string.Empty);
            await ApplicationSettings.SetFingerprintRegistered(false);
        }
    }
}
