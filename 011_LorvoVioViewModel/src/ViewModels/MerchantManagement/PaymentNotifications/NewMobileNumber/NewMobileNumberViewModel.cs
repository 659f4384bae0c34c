/*
 * Holds the new-number form: a required owner's name and a mobile number checked against the +254
 * pattern, which can be typed or picked from contacts. Both are handed to CommandAddMobileNumber,
 * which validates and sends them.
 */
using System.Windows.Input;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Shared.ViewModels.ContactSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.NewMobileNumber
{
    /// <summary>
    /// Another number to get a message for each payment: the name of its owner, and the number,
    /// chosen from the phone's contacts.
    /// </summary>
    public class NewMobileNumberViewModel : MvxViewModel
    {
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField Name { get; } = new FormField();
        public FormField MobileNumber { get; } = new FormField();
        public ICommand SelectContactCommand { get; }
        public ICommand AddMobileNumberCommand { get; }

        public NewMobileNumberViewModel(IMvxNavigationService navigationService)
        {
            MerchantFields.AddRequired(Form, Name);
            MerchantFields.AddMobileNumber(Form, MobileNumber);
            SelectContactCommand = new CommandNavigate(async () =>
            {
                // The contacts screen is opened with a null field and returns the chosen number as
                // a string; a null or blank result leaves the field unchanged.
                var number = await navigationService.Navigate<ContactsViewModel, InputFormField, string>(null);
                if (!string.IsNullOrWhiteSpace(number))
                {
                    // The number is assigned as returned and is checked only when adding, so a
                    // number not in +254 form shows its error then.
                    MobileNumber.Value = number;
                }
            });
            AddMobileNumberCommand = new CommandAddMobileNumber(this, navigationService);
        }
    }
}
