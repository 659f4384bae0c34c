using System;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    /// <summary>
    /// Writes to an e-mail address: the phone's mail app opens a new message to it.
    /// </summary>
    public class ContactUsEmail : IContactUs
    {
        private readonly string _address;

        public ContactUsEmail(string address)
        {
            _address = address;
        }

        public void Execute()
        {
            _ = Launcher.OpenAsync(new Uri("mailto:" + _address.Trim()));
        }
    }
}
