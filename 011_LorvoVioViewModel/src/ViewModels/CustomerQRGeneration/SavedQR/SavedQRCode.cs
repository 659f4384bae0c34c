using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model;
using Newtonsoft.Json;
using Obsato.Xamarin.Platform;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.SavedQR
{
    /// <summary>
    /// A QR code kept on the phone, so that it can be shown to pay while the phone is offline.
    /// </summary>
    public class SavedQRCode
    {
        private const string PreferencesKey = "CustomerQRGeneration.SavedQRCodes";

        public string Nickname { get; set; }
        public string AccountNumber { get; set; }
        public string QRCode { get; set; }

        /// <summary>
        /// The codes kept for the account, in the order they were saved.
        /// </summary>
        public static List<SavedQRCode> List(string accountNumber)
        {
            return All().Where(code => code.AccountNumber == accountNumber).ToList();
        }

        /// <summary>
        /// Keeps the code on the phone; a code saved again under its nickname replaces the older.
        /// </summary>
        public void Save()
        {
            var codes = All().Where(code => code.AccountNumber != AccountNumber || code.Nickname != Nickname).ToList();
            codes.Add(this);
            Preferences.Set(PreferencesKey, JsonConvert.SerializeObject(codes));
        }

        private static IPreferences Preferences => StateModel.DependencyInjectionContainer.Resolve<IPreferences>();

        private static List<SavedQRCode> All()
        {
            return JsonConvert.DeserializeObject<List<SavedQRCode>>(Preferences.Get(PreferencesKey, "[]"));
        }
    }
}
