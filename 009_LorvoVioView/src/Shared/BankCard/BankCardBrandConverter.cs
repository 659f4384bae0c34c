/*
 * Builds an image resource name for a bank card from a multi-binding that supplies the card's
 * brand and status in any order. Convert picks the values out by type. If no known brand arrives
 * it returns BindableProperty.UnsetValue. Otherwise GetDebitCardIcon joins the lowercased brand
 * and status into the name.
 */
using LorvoVio.ViewModel;
using LorvoVio.ViewModel.Shared.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    public class BankCardBrandConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            CardStatus cardStatus = CardStatus.Unknown;
            BankCardBrand bankCardBrand = BankCardBrand.Unknown;

            // Values are matched by runtime type, not by position. Nulls and other types are
            // skipped, and a later value of the same type overwrites an earlier one.
            foreach (var value in values)
            {
                if (value != null && value is CardStatus)
                {
                    CardStatus selectedCardStatus = (CardStatus)value;
                    cardStatus = selectedCardStatus;
                }
                else if (value != null && value is BankCardBrand)
                {
                    BankCardBrand selectedDeviceCardBrand = (BankCardBrand)value;
                    bankCardBrand = selectedDeviceCardBrand;
                }
            }

            // UnsetValue makes the binding use its fallback or default value instead of an icon
            // name.
            if (bankCardBrand == BankCardBrand.Unknown)
            {
                return BindableProperty.UnsetValue;
            }

            return GetDebitCardIcon(bankCardBrand, cardStatus);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }

        private string GetDebitCardIcon(BankCardBrand debitCardBrand, CardStatus debitCardStatus)
        {
            // A missing status counts as Active, so Visa with Unknown status gives "visa_active".
            if (debitCardStatus == CardStatus.Unknown)
            {
                debitCardStatus = CardStatus.Active;
            }

            switch (debitCardBrand)
            {
                case BankCardBrand.Visa:
                    return $"visa_{debitCardStatus.ToString().ToLower()}";

                case BankCardBrand.Mastercard:
                    return $"mastercard_{debitCardStatus.ToString().ToLower()}";

                // Any other brand yields an empty name.
                default:
                    return string.Empty;
            }
        }
    }
}
