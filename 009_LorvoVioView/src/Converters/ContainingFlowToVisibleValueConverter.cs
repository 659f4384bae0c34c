using System;
using System.Globalization;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using Xamarin.Forms;

namespace LorvoVio.View.Converters
{
    /// <summary>
    /// Shows the new-recipient screens' "save this recipient" switch when the recipient is paid
    /// once; a recipient added from the recipients list is saved anyway.
    /// </summary>
    public class ContainingFlowToVisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is ContainingFlow containingFlow && containingFlow == ContainingFlow.OnceOff;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
