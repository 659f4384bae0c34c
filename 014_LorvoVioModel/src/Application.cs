/*
 * Holds application-level state: a persistent device identifier, whether this is the first run,
 * and whether the gateway handshake succeeded. It also handles culture switching and access to
 * bundled JSON content. The constructor reads the identifier from secure storage. When none is
 * found, PerformInitialExecutionProcessing must be called to generate and store one before
 * EstablishGatewaySessionAsync sends it in the handshake. On a device the identifier comes from a
 * hash of the hardware id; on an emulator it comes from random characters; either way its tail is
 * replaced by a fresh GUID. Culture changes are persisted through ApplicationSettings and pushed
 * both to the default thread UI culture and to the gateway client.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using System;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Obsato.Xamarin.Platform;

namespace LorvoVio.Model
{
    public class Application
    {

        #region Properties

        public bool IsInitialExecution { get; private set; }
        public string Identifier { get; private set; }
        public bool GatewaySessionEstablished { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Blocks on the secure-storage read with .Result; a null, empty or whitespace value marks
        /// the first run and leaves Identifier null.
        /// </summary>
        internal Application()
        {
            string applicationIdentifier = StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>().Get(ApplicationIdentifierKey).Result;
            IsInitialExecution = string.IsNullOrWhiteSpace(applicationIdentifier);
            if (!IsInitialExecution)
            {
                Identifier = applicationIdentifier;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generates and stores the application identifier on first execution.
        /// </summary>
        public void PerformInitialExecutionProcessing()
        {
            var secureStorage = StateModel.DependencyInjectionContainer.Resolve<ISecureStorage>();
            var deviceInfo = StateModel.DependencyInjectionContainer.Resolve<IDeviceInfo>();

            var generatedAppIdentifier = GenerateIdentifier(deviceInfo);
            // Stored under ApplicationIdentifierKey, which is where the constructor looks on the
            // next run to decide IsInitialExecution.
            secureStorage.Set(ApplicationIdentifierKey, generatedAppIdentifier).GetAwaiter();
            Identifier = generatedAppIdentifier;
            IsInitialExecution = false;
        }

        /// <summary>
        /// Establishes the gateway session.
        /// </summary>
        /// <returns>The gateway session.</returns>
        public async Task EstablishGatewaySessionAsync()
        {
            // Reads the identifier through StateModel.Application, so on a first run
            // PerformInitialExecutionProcessing must already have set it there.
            var request = new HandshakeRequest { DeviceIdentifier = StateModel.Application.Identifier };
            // Only the handshake's IsSuccessful is kept, and the flag is overwritten on every
            // call.
            GatewaySessionEstablished = (await StateGatewayClient.DependencyContainer.Resolve<ILogon>().Handshake(request)).IsSuccessful;
        }

        public string GetAboutUsText()
        {
            // The about-us text is loaded culture-aware, while the privacy-policy and terms
            // lookups below use the plain resource path and return only a URL.
            return AssemblyResources.GetCultureAwareObjectFromResourcePath<AboutUs.AboutUs>("LorvoVio.Model.AboutUs.AboutUs.json").Content;
        }

        public SecurityTips.SecurityTips GetSecurityTips()
        {
            return AssemblyResources.GetCultureAwareObjectFromResourcePath<SecurityTips.SecurityTips>("LorvoVio.Model.SecurityTips.SecurityTips.json");
        }

        public string GetPrivacyPolicyURL()
        {
            return AssemblyResources.GetObjectFromResourcePath<PrivacyPolicy.PrivacyPolicy>("LorvoVio.Model.PrivacyPolicy.PrivacyPolicy.json").Url;
        }
		
        public string GetTermsAndConditions()
        {
            return AssemblyResources.GetObjectFromResourcePath<TermsAndConditions.TermsAndConditions>("LorvoVio.Model.TermsAndConditions.TermsAndConditions.json").Url;
        }

        public static string GetLanguageIdentifier()
        {
            return AssemblyResources.FormatCultureName(ApplicationSettings.CultureInfoName);
        }

        public void InitializeCulture()
        {
            SetCultureHelper(ApplicationSettings.CultureInfoName);
        }

        /// <summary>
        /// Only a name that differs from the stored one is saved and applied, so passing the
        /// current culture again does nothing; InitializeCulture applies the stored name without
        /// comparing.
        /// </summary>
        public void SetCulture(string cultureInfoName)
        {
            if (cultureInfoName != ApplicationSettings.CultureInfoName)
            {
                ApplicationSettings.CultureInfoName = cultureInfoName;
                SetCultureHelper(cultureInfoName);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// A GUID in "N" form is 32 hex characters, so the last 32 characters of the master key are
        /// swapped for it. On a device the key is 44 Base64 characters (a 32-byte SHA-256), giving
        /// 12 + 32 = 44. On an emulator 85 characters become 53 + 32 = 85. The trailing padding
        /// character on a device key falls inside the removed part.
        /// </summary>
        private string GenerateIdentifier(IDeviceInfo deviceInfo)
        {
            string entryKey = Guid.NewGuid().ToString("N");
            string masterKey = deviceInfo.IsEmulator ? GenerateOnEmulator() : GenerateOnDevice(deviceInfo.HardwareDeviceId);

            return masterKey.Remove(masterKey.Length - entryKey.Length) + entryKey;
        }

        private string GenerateOnDevice(string deviceIdentifier)
        {
            var md5DeviceIdentifierHash = HashHardwareDeviceIdentifier(deviceIdentifier);

            var defaultEncryption = StringHelper.GetBytes(DefaultEncryptionBakedValue);
            // The buffer holds the default bytes at its start and the 16-byte MD5 hash in its last
            // 16 bytes; any bytes between them remain zero.
            int noOfRounds = md5DeviceIdentifierHash.Length + (DefaultEncryptionBakedValue.Length * 2);
            var combinedByteArr = new byte[noOfRounds];

            //Copy all the default bytes
            Buffer.BlockCopy(defaultEncryption, 0, combinedByteArr, 0, defaultEncryption.Length);

            //Copy all the MD5 hashed device identifier
            Buffer.BlockCopy(md5DeviceIdentifierHash, 0, combinedByteArr, noOfRounds - md5DeviceIdentifierHash.Length, md5DeviceIdentifierHash.Length);

            // Hashed application encryption key
            var hashedEncrytionKey = GetSha256Hash(combinedByteArr);

            // Wipe clean the generation arrays
            for (int i = 0; i < combinedByteArr.Length; ++i)
            {
                // The working arrays are zeroed once the hash has been taken; the returned hash is
                // a separate array and is unaffected.
                combinedByteArr[i] = 0;
            }
            for (int i = 0; i < defaultEncryption.Length; ++i)
            {
                defaultEncryption[i] = 0;
            }

            // The Base64 characters +, / and = are replaced with -, _ and * respectively.
            return Convert.ToBase64String(hashedEncrytionKey).Replace("+", "-").Replace("/", "_").Replace("=", "*");
        }

        private string GenerateOnEmulator()
        {
            const int Length = 85;
            var identifier = new char[Length];
            var randomBytes = new byte[Length];

            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }

            for (var index = 0; index < Length; index++)
            {
                // CharactersAllowed has 62 characters, so each random byte is reduced modulo 62; a
                // byte of 70 gives index 8, which is 'I'.
                identifier[index] = CharactersAllowed[randomBytes[index] % CharactersAllowed.Length];
            }

            return new string(identifier);
        }

        private byte[] HashHardwareDeviceIdentifier(string hardwareDeviceIdentifier)
        {
            var md5Service = new MD5CryptoServiceProvider();
            return md5Service.ComputeHash(new UTF8Encoding().GetBytes(hardwareDeviceIdentifier));
        }

        private byte[] GetSha256Hash(byte[] input)
        {
            var sha256Service = new SHA256Managed();
            return sha256Service.ComputeHash(input);
        }

        private void SetCultureHelper(string cultureInfoName)
        {
            // DefaultThreadCurrentUICulture applies to threads that have not set their own UI
            // culture; the gateway receives a separately mapped language identifier.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(AssemblyResources.FormatCultureName(cultureInfoName));
            StateGatewayClient.SetLanguageIdentifier(AssemblyResources.GetMappedLanguageIdentifier(cultureInfoName));
        }

        #endregion

        #region Constant Fields

        /// <summary>
        /// Secure-storage key under which the generated identifier is kept between runs.
        /// </summary>
        private static string ApplicationIdentifierKey = "ARO.OBSATO.BankingApp.Application.Key";
        private static string DefaultEncryptionBakedValue = "ENCRYPTION_BAKED_VALUE_PLACEHOLDER";
        private static string CharactersAllowed = "ABCDEFGH" +
                                                  "IJKLMNOPQ" +
                                                  "RSTUVWXYZ" +
                                                  "1234567890" +
                                                  "qwertyuio" +
                                                  "pasdfghjkl" +
                                                  "zxcvbnm";

        #endregion

    }
}
