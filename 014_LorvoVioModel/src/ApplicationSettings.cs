namespace LorvoVio.Model
{
    using System;
    using System.Threading.Tasks;
    using Obsato.Xamarin.Platform;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Application settings.
    /// </summary>
    public static class ApplicationSettings
    {
        /// <summary>
        /// Apps secure Storage encryption key.
        /// </summary>
        private const string ApplicationEncryptKey = "ApplicationEncryptKey";

        /// <summary>
        /// The current language key.
        /// </summary>
        private const string CurrentLanguageKey = "CurrentLanguage";

        /// <summary>
        /// The fingerprint registered key.
        /// </summary>
        private const string FingerprintRegisteredKey = "FingerprintRegistered";

        /// <summary>
        /// The prompted user for secondary device key.
        /// </summary>
        private const string PromptedUserForSecondaryDeviceKey = "PromptedUserForSecondaryDevice";

        /// <summary>
        /// The active username key.
        /// </summary>
        private const string ActiveUsernameKey = "ActiveUsername";

        /// <summary>
        /// The username key.
        /// </summary>
        private const string UsernameKey = "Username";
        /// <summary>
        /// State of AtGlance Account balance visiblilty
        /// </summary>
        private const string AtGlanceAccountBalancesVisibleKey = "AtGlanceAccountBalancesVisible";

        /// <summary>
        /// Gets or sets the name of the culture info.
        /// </summary>
        /// <value>The name of the culture info.</value>
        public static string CultureInfoName
        {
            get
            {
                // Falls back to "en-US" when no language has been saved.
                return StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(CurrentLanguageKey, "en-US");
            }
            set
            {
                StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(CurrentLanguageKey, value);
            }
        }

        /// <summary>
        /// Create And Store SecureStorageKey
        /// </summary>
        /// <returns>CreateAndStoreSecureStorageKeyTask</returns>
        public static async Task CreateAndStoreSecureStorageKey()
        {
            // Generation and migration run only when no encryption key is stored yet.
            var encryptionKey = await GetEncryptionKeyBase64String();
            if (string.IsNullOrWhiteSpace(encryptionKey))
            {
                // The key must exist before the Set calls below, because they encrypt with it.
                await GenerateAndSaveEncryptionKey();
                var secureStorage = StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>();

                // Values found in secure storage are moved into encrypted preferences. They are
                // then blanked there, so a later run does not move them again.
                var username = await secureStorage.Get(UsernameKey);
                if (!string.IsNullOrWhiteSpace(username))
                {
                    await SetUsernameRequiringBiometricSignIn(username);
                    await secureStorage.Set(UsernameKey, string.Empty);
                }

                var fingerprint = await StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>().Get(FingerprintRegisteredKey);
                if (!string.IsNullOrWhiteSpace(fingerprint))
                {
                    // bool.Parse throws if the stored text is not "True" or "False" in any letter
                    // case.
                    await SetFingerprintRegistered(bool.Parse(fingerprint));
                    await secureStorage.Set(FingerprintRegisteredKey, string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the username requiring biometric sign in.
        /// </summary>
        /// <returns>The username requiring biometric sign in.</returns>
        public static async Task<string> GetUsernameRequiringBiometricSignIn()
        {
            // Missing or blank returns an empty string without decrypting, so no key is needed in
            // that case.
            var encryptedString = StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(UsernameKey, string.Empty);
            if (string.IsNullOrWhiteSpace(encryptedString))
            {
                return string.Empty;
            }

            return await Decrypt(encryptedString);
        }

        /// <summary>
        /// Sets the username requiring biometric sign in.
        /// </summary>
        /// <returns>The username requiring biometric sign in task.</returns>
        /// <param name="value">Value.</param>
        public static async Task SetUsernameRequiringBiometricSignIn(string value)
        {
            var encrytedString = await Encrypt(value);
            StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(UsernameKey, encrytedString);
        }

        /// <summary>
        /// Sets the active username task.
        /// </summary>
        /// <returns>The active username task.</returns>
        /// <param name="value">Value.</param>
        public static async Task SetUsernameActiveUsername(string value)
        {
            var encryptedString = await Encrypt(value);
            StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(ActiveUsernameKey, encryptedString);
        }

        /// <summary>
        /// Gets the username active username task.
        /// </summary>
        /// <returns>The username active username task.</returns>
        public static async Task<string> GetUsernameActiveUsername()
        {
            var encryptedString = StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(ActiveUsernameKey, string.Empty);
            if (string.IsNullOrWhiteSpace(encryptedString))
            {
                return string.Empty;
            }

            return await Decrypt(encryptedString);
        }

        /// <summary>
        /// Gets the fingerprint registered task.
        /// </summary>
        /// <returns>The fingerprint registered task value.</returns>
        public static async Task<bool> GetFingerprintRegistered()
        {
            var encrRegisteredValue = StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(FingerprintRegisteredKey, string.Empty);
            // A missing value reads as false, and so does decrypted text that TryParse cannot read
            // as a bool.
            if (string.IsNullOrWhiteSpace(encrRegisteredValue))
            {
                return false;
            }

            var encrRegValue = await Decrypt(encrRegisteredValue);
            if (!string.IsNullOrWhiteSpace(encrRegValue))
            {
                bool.TryParse(encrRegValue, out var value);
                return value;
            }

            return false;
        }

        /// <summary>
        /// Sets the fingerprint registered.
        /// </summary>
        /// <returns>The fingerprint registered.</returns>
        /// <param name="value">Value.</param>
        public static async Task SetFingerprintRegistered(bool value)
        {
            var encrString = await Encrypt(value.ToString());
            StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(FingerprintRegisteredKey, encrString);
        }

        /// <summary>
        /// Gets the have prompted user for secondary device task value.
        /// </summary>
        /// <returns>The have prompted user for secondary device task value.</returns>
        public static async Task<bool> GetHavePromptedUserForSecondaryDevice()
        {
            var encrRegisteredValue = StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(PromptedUserForSecondaryDeviceKey, string.Empty);
            if (string.IsNullOrWhiteSpace(encrRegisteredValue))
            {
                return false;
            }

            var encrRegValue = await Decrypt(encrRegisteredValue);
            if (!string.IsNullOrWhiteSpace(encrRegValue))
            {
                bool.TryParse(encrRegValue, out var value);
                return value;
            }

            return false;
        }

        /// <summary>
        /// Sets the have prompted user for secondary device.
        /// </summary>
        /// <returns>The have prompted user for secondary device.</returns>
        /// <param name="value">Value.</param>
        public static async Task SetHavePromptedUserForSecondaryDevice(bool value)
        {
            var encrString = await Encrypt(value.ToString());
            StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(PromptedUserForSecondaryDeviceKey, encrString);
        }

        /// <summary>
        /// Check if Balance visibility is set or not
        /// </summary>
        /// <returns>Is AtGlance balance visible Task value</returns>
        public static async Task<bool> GetAtGlanceAccountBalancesVisible()
        {
            try
            {
                // Visibility defaults to shown (true) when the value is missing or blank, and also
                // on any failure while reading or decrypting.
                var encrRegisteredValue = StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Get(AtGlanceAccountBalancesVisibleKey, string.Empty);
                if (string.IsNullOrWhiteSpace(encrRegisteredValue))
                {
                    return true;
                }

                var encrRegValue = await Decrypt(encrRegisteredValue);
                if (!string.IsNullOrWhiteSpace(encrRegValue))
                {
                    bool.TryParse(encrRegValue, out var value);
                    return value;
                }

                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Sets value for Contracted balance visibility (i.e. hide or show account balances)
        /// </summary>
        /// <param name="value">
        /// Visibility state
        /// </param>
        public static async Task SetAtGlanceAccountBalancesVisible(bool value)
        {
            var encrString = await Encrypt(value.ToString());
            StateModel.DependencyInjectionContainer.Resolve<IPreferences>().Set(AtGlanceAccountBalancesVisibleKey, encrString);
        }
        /// <summary>
        /// Validate Secure Storage Key Exception
        /// </summary>
        /// <returns>ValidateSecureStorageKeyExceptionTask</returns>
        public static async Task ValidateSecureStorageKeyException()
        {
            // Reads each encrypted value so that a missing or mismatched key surfaces as an
            // exception to the caller.
            await GetUsernameRequiringBiometricSignIn();
            await GetFingerprintRegistered();
            await GetUsernameActiveUsername();
        }

        /// <summary>
        /// Resolves the secure storage key exception.
        /// </summary>
        /// <returns>The secure storage key exception.</returns>
        public static async Task ResolveSecureStorageKeyException()
        {
            // A new key makes every older encrypted value unreadable, which is why those
            // preferences are cleared below.
            await GenerateAndSaveEncryptionKey();
            // Encrypts a random value and reads it back to exercise the new key. UsernameKey is
            // then blanked below.
            await SetUsernameRequiringBiometricSignIn(Guid.NewGuid().ToString());
            await GetUsernameRequiringBiometricSignIn(); // Just for check
            var preferences = StateModel.DependencyInjectionContainer.Resolve<IPreferences>();
            preferences.Set(FingerprintRegisteredKey, string.Empty);
            preferences.Set(PromptedUserForSecondaryDeviceKey, string.Empty);
            preferences.Set(ActiveUsernameKey, string.Empty);
            preferences.Set(UsernameKey, string.Empty);
            // Resets balance visibility to shown.
            preferences.Set(AtGlanceAccountBalancesVisibleKey, true);
        }

        /// <summary>
        /// Gets the encryption key Base64String is SecureStore.
        /// </summary>
        /// <returns>The encryption key task Base64String.</returns>
        private static async Task<string> GetEncryptionKeyBase64String()
        {
            return await StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>().Get(ApplicationEncryptKey);
        }

        /// <summary>
        /// Gets the encryption key byte.
        /// </summary>
        /// <returns>The encryption key byte.</returns>
        private static async Task<byte[]> GetEncryptionKeyByte()
        {
            // Requires a stored key; a null value makes FromBase64String throw.
            return Convert.FromBase64String(await GetEncryptionKeyBase64String());
        }

        /// <summary>
        /// Generates the and save encryption key.
        /// </summary>
        /// <returns>The and save encryption key task.</returns>
        private static async Task GenerateAndSaveEncryptionKey()
        {
            //generate 16 bytes of data (128 bits)
            var generator = new RNGCryptoServiceProvider();
            // 16 random bytes form an AES-128 key, stored as 24 Base64 characters.
            var rawByte = new byte[16];
            generator.GetBytes(rawByte);
            var derivedKey = Convert.ToBase64String(rawByte);
            await StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>().Set(ApplicationEncryptKey, derivedKey);
        }

        /// <summary>
        /// Encrypt the specified input.
        /// </summary>
        /// <returns>The encrypt.</returns>
        /// <param name="input">Input.</param>
        private static async Task<string> Encrypt(string input)
        {
            // PKCS7 pads to a multiple of 16 bytes. For example, "True" (4 bytes) becomes one
            // 16-byte block, which is 24 Base64 characters.
            return Convert.ToBase64String(await GetCryptographyByte(Encoding.UTF8.GetBytes(input), true));
        }

        /// <summary>
        /// Decrypt the specified input.
        /// </summary>
        /// <returns>The decrypt.</returns>
        /// <param name="input">Input.</param>
        private static async Task<string> Decrypt(string input)
        {
            var decrypted = await GetCryptographyByte(Convert.FromBase64String(input), false);
            return Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }

        /// <summary>
        /// Gets the cryptography byte.
        /// </summary>
        /// <returns>The cryptography byte.</returns>
        /// <param name="input">Input.</param>
        /// <param name="isEncrypt">If set to <c>true</c> is encrypt.</param>
        private static async Task<byte[]> GetCryptographyByte(byte[] input, bool isEncrypt)
        {
            byte[] transformed = null;
            var rawByte = await GetEncryptionKeyByte();
            byte[] iv = new byte[16];
            using (var aesManaged = new AesManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, IV = iv, Key = rawByte })
            {
                // Both directions use the same key and settings; changing any of them leaves
                // existing stored values unreadable.
                var decryptor = isEncrypt ? aesManaged.CreateEncryptor() : aesManaged.CreateDecryptor();
                // Decrypting with the wrong key or corrupt input throws CryptographicException.
                transformed = decryptor.TransformFinalBlock(input, 0, input.Length);
            }

            return transformed;
        }
    }
}
