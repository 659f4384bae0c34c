using LorvoVio.ViewModel.Resources;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement
{
    /// <summary>
    /// The rules the merchant forms share, each field required first: a trading name fits the QR code's 25 characters, and a
    /// mobile number is a Kenyan one written as the gateway takes it (+254 and nine digits).
    /// </summary>
    public static class MerchantFields
    {
        public const int TradingNameMaximumCharacters = 25;
        public const string MobileNumberPattern = @"^\+254[17]\d{8}$";

        public static void AddRequired(Form form, FormField field)
        {
            field.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            form.AddField(field);
        }

        public static void AddTradingName(Form form, FormField field)
        {
            AddRequired(form, field);
            field.AddValidation(new FormFieldValidationCharactersMaximum(TradingNameMaximumCharacters, string.Format(ViewModelResources.MaximumCharactersMessage, TradingNameMaximumCharacters)));
        }

        public static void AddMobileNumber(Form form, FormField field)
        {
            AddRequired(form, field);
            field.AddValidation(new FormFieldValidationRegexMatch(MobileNumberPattern, Resources.MobileNumberInvalidMessage));
        }
    }
}
