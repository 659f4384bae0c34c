using System;
using System.Linq;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    /// <summary>
    /// Calls a number: the phone's dialer opens with it.
    /// </summary>
    public class ContactUsCall : IContactUs
    {
        private readonly string _number;

        public ContactUsCall(string number)
        {
            _number = number;
        }

        public void Execute()
        {
            // The dialer takes the number without its spaces: "+254 20 000 0000" as tel:+254200000000.
            _ = Launcher.OpenAsync(new Uri("tel:" + new string(_number.Where(c => !char.IsWhiteSpace(c)).ToArray())));
        }
    }
}
