/*
 * Prepare reads from the navigation parameter which contact detail is being changed. It sets the
 * title and the two visibility flags, then registers into Form only the fields for that detail:
 * the e-mail field, or the prefix and mobile fields. Each field gets a required rule, plus a regex
 * rule where the contact details carry a pattern. Both commands are built in the constructor
 * around this view model, before Prepare has set Parameter or filled Form.
 */
using System.Linq;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Resources;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.UpdateContactDetails
{
    /// <summary>
    /// The form for a new e-mail address or a new mobile number (with its country prefix), checked
    /// against the patterns the bank gave with the details; only the field being changed is in
    /// the form.
    /// </summary>
    public class UpdateContactDetailsViewModel : MvxViewModel<ParameterManageContactDetails>
    {
        private string _pageTitle;
        private bool _shouldUpdateEmailField;
        private bool _shouldUpdateMobileNoField;

        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        public bool ShouldUpdateEmailField
        {
            get => _shouldUpdateEmailField;
            set => SetProperty(ref _shouldUpdateEmailField, value);
        }

        public bool ShouldUpdateMobileNoField
        {
            get => _shouldUpdateMobileNoField;
            set => SetProperty(ref _shouldUpdateMobileNoField, value);
        }

        public FormField Email { get; } = new FormField();
        public FormField PrefixValue { get; } = new FormField();
        public FormField Mobile { get; } = new FormField();

        /// <summary>
        /// Formatted once when the view model is built, from the country settings in StateModel at
        /// that moment; later changes to those settings do not reach it.
        /// </summary>
        public string MobileNumberFormatHelpText { get; } = string.Format(ViewModelResources.ManageContactDetailsMobileNumberFormatHelpText, StateModel.CountryCustomisation.SettingsExampleMobileNumber);
        public string CrediCardHelpText { get; } = ViewModelResources.ManageContactDetailsCreditCardHelpText;

        public ICommand PrefixValueCommand { get; }
        public ICommand UpdateContactDetailsCommand { get; }

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();

        /// <summary>
        /// Null until Prepare runs; kept so that the commands can read the navigation parameter
        /// later.
        /// </summary>
        internal ParameterManageContactDetails Parameter { get; private set; }

        public UpdateContactDetailsViewModel(IMvxNavigationService navigationService)
        {
            PrefixValueCommand = new CommandSelectPrefix(this, navigationService);
            UpdateContactDetailsCommand = new CommandUpdate(this, navigationService);
        }

        public override void Prepare(ParameterManageContactDetails parameter)
        {
            Parameter = parameter;
            var contactDetails = parameter.ContactDetails;
            // Only Email sets the first flag and only MobileNumber sets the second. Any other type
            // leaves both false but still takes the else branch below, which builds the mobile
            // fields.
            ShouldUpdateEmailField = parameter.ContactDetailsType == ContactDetailsType.Email;
            ShouldUpdateMobileNoField = parameter.ContactDetailsType == ContactDetailsType.MobileNumber;

            if (ShouldUpdateEmailField)
            {
                PageTitle = ViewModelResources.ManageContactDetailsUpdateEmailTitle;
                AddField(Email, contactDetails.Email, contactDetails.EmailRegexFormat, ViewModelResources.ManageContactDetailsEmailInvalidMessage);
            }
            else
            {
                PageTitle = ViewModelResources.ManageContactDetailsUpdateMobileNumberTitle;
                // The bank lists the customer's own country first.
                AddField(PrefixValue, contactDetails.Countries.Select(country => "+" + country.Code).FirstOrDefault(), null, null);
                AddField(Mobile, contactDetails.MobileNumber, contactDetails.MobileRegexFormat, ViewModelResources.ManageContactDetailsMobileNumberInvalidMessage);
            }
        }

        /// <summary>
        /// Sets the starting value, then the rules, and registers the field with Form last. Form
        /// therefore validates only the fields that went through here.
        /// </summary>
        private void AddField(FormField field, string value, string regexFormat, string invalidMessage)
        {
            field.Value = value;
            field.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            // A null or empty pattern adds no regex rule, so that field is checked only for being
            // present.
            if (!string.IsNullOrEmpty(regexFormat))
            {
                field.AddValidation(new FormFieldValidationRegexMatch(regexFormat, invalidMessage));
            }
            Form.AddField(field);
        }
    }
}
