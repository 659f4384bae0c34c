using LorvoVio.Model.ContactUs;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    /// <summary>
    /// Contacts the bank through the tapped entry: a number is called, an e-mail address is
    /// written to; other entries (an address) do nothing.
    /// </summary>
    public class CommandContact : CommandBaseSynchronous
    {
        public const string NumberType = "number";
        public const string EmailType = "email";

        public CommandContact() : base("")
        {
        }

        public override void ExecuteImplementation(object parameter)
        {
            var contact = (ContactDetail)parameter;
            IContactUs action = contact.Type switch
            {
                NumberType => new ContactUsCall(contact.Detail),
                EmailType => new ContactUsEmail(contact.Detail),
                _ => null
            };
            action?.Execute();
        }
    }
}
