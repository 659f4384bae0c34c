/*
 * Value converters for Xamarin.Forms bindings. Each one turns a purpose account status, or a list,
 * into something a view can show: a color, an image name, a text, or a visibility flag. The status
 * converters parse the bound value's string form into PurposeAccountStatusType before choosing a
 * result. Colors come from the application's resource dictionary, and image names come from a
 * string array passed as the binding's converter parameter. Every ConvertBack throws, so bindings
 * that use these converters must be one-way.
 */
using System;
using System.Globalization;
using LorvoVio.Model.PurposeAccount;
using Xamarin.Forms;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    public class PurposeAccountStatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.TryParse accepts both member names and numeric strings. A number that names no
            // member, such as "99", still parses and then lands in the default case.
            if (!Enum.TryParse(value.ToString(), out PurposeAccountStatusType purposeAccountStatusType))
            {
                return Color.Gray;
            }

            // Achieved and Active share the SuccessStatus color, and PendingClosure and Closed
            // share TextLight. Changing a resource key here therefore changes the color of both
            // statuses.
            switch (purposeAccountStatusType)
            {
                case PurposeAccountStatusType.Achieved:
                    Application.Current.Resources.TryGetValue("SuccessStatus", out var btnSuccessStatus);
                    return (Color) btnSuccessStatus;
                case PurposeAccountStatusType.Active:
                    Application.Current.Resources.TryGetValue("SuccessStatus", out var btnActiveStatus);
                    return (Color) btnActiveStatus;
                case PurposeAccountStatusType.GoalDatePassed:
                    Application.Current.Resources.TryGetValue("TextDarkest", out var btnGoalDatePassedStatus);
                    return (Color) btnGoalDatePassedStatus;
                case PurposeAccountStatusType.PendingDebit:
                    Application.Current.Resources.TryGetValue("Warning", out var btnPendingDebitStatus);
                    return (Color) btnPendingDebitStatus;
                case PurposeAccountStatusType.PendingClosure:
                    Application.Current.Resources.TryGetValue("TextLight", out var btnPendingClosureStatus);
                    return (Color) btnPendingClosureStatus;
                case PurposeAccountStatusType.Closed:
                    Application.Current.Resources.TryGetValue("TextLight", out var btnClosedStatus);
                    return (Color) btnClosedStatus;
                default:
                    return Color.Gray;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no way back from a color to a status, so only one-way bindings may use this
            // converter.
            throw new NotSupportedException();
        }
    }
    
    public class PurposeAccountStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that does not parse gives an empty image name rather than a default image.
            if (!Enum.TryParse(value.ToString(), out PurposeAccountStatusType purposeAccountStatusType))
            {
                return string.Empty;
            }

            // The parameter must be a string array with at least five entries, ordered as
            // Achieved, Active, GoalDatePassed, PendingDebit, then one image shared by
            // PendingClosure and Closed.
            if (!(parameter is string[] relatedImagesForPurposeAccountStatus)) return string.Empty;

            // The array position follows the status. For example, PendingDebit returns entry 3 and
            // Closed returns entry 4.
            switch (purposeAccountStatusType)
            {
                case PurposeAccountStatusType.Achieved:
                    return relatedImagesForPurposeAccountStatus[0];
                case PurposeAccountStatusType.Active:
                    return relatedImagesForPurposeAccountStatus[1];
                case PurposeAccountStatusType.GoalDatePassed:
                    return relatedImagesForPurposeAccountStatus[2];
                case PurposeAccountStatusType.PendingDebit:
                    return relatedImagesForPurposeAccountStatus[3];
                case PurposeAccountStatusType.PendingClosure:
                case PurposeAccountStatusType.Closed:
                    return relatedImagesForPurposeAccountStatus[4];
                default:
                    // A status with no case of its own, such as a parsed number outside the enum,
                    // shows the Active image at entry 1.
                    return relatedImagesForPurposeAccountStatus[1];
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    
    public class PurposeAccountStatusToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the image converter, this converter needs no parameter. An unparsable value
            // gives an empty text.
            if (!Enum.TryParse(value.ToString(), out PurposeAccountStatusType purposeAccountStatusType))
            {
                return string.Empty;
            }
            
            switch (purposeAccountStatusType)
            {
                case PurposeAccountStatusType.Achieved:
                    return Resources.Achieved;
                case PurposeAccountStatusType.Active:
                    return Resources.Active;
                case PurposeAccountStatusType.GoalDatePassed:
                    return Resources.GoalDatePassed;
                case PurposeAccountStatusType.PendingDebit:
                    return Resources.PendingDebit;
                case PurposeAccountStatusType.PendingClosure:
                    return Resources.PendingClosure;
                case PurposeAccountStatusType.Closed:
                    return Resources.Closed;
                default:
                    // A parsed status with no case of its own is shown with the same text as
                    // Active.
                    return Resources.Active;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// True when the status is one of those the parameter names (a string array of status names,
    /// such as StatusForTopup), so a view shows only for those statuses.
    /// </summary>
    public class PurposeAccountStatusToAllowedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The match is an exact comparison of strings. For example, Active with the parameter
            // ["Active", "PendingDebit"] gives true, while "active" does not match. A parameter
            // that is not a string array gives false.
            return parameter is string[] allowedStatuses && Array.IndexOf(allowedStatuses, value?.ToString()) >= 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// True when the list is missing or has no item, so an empty state shows in its place.
    /// </summary>
    public class EmptyListToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The check takes only the first item from a fresh enumerator, so a long list is not
            // walked. A value that is not enumerable, such as a number, counts as empty. A string
            // is enumerable, so "" gives true and "a" gives false.
            return !(value is System.Collections.IEnumerable items) || !items.GetEnumerator().MoveNext();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
