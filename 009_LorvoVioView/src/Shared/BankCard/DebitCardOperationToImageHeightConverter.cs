/*
 * Maps a bound DebitCardOperation to a fixed height, returned as a double. Each listed operation
 * has its own value, and anything else falls back to a default. The conversion is one-way, since
 * ConvertBack throws.
 */
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    public class DebitCardOperationToImageHeightConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // 300 stays for non-null values that are not a DebitCardOperation and for
                // operations without a case below.
                double height = 300;

                if (value is DebitCardOperation)
                {
                    switch ((DebitCardOperation)value)
                    {
                        case DebitCardOperation.Order:
                            height = 280;
                            break;

                        case DebitCardOperation.Suspend:
                            height = 420;
                            break;

                        // AddToDigitalWallet and Unsuspend share 365, while Suspend gives 420 and
                        // RemoveFromDigitalWallet gives 219.
                        case DebitCardOperation.AddToDigitalWallet:
                            height = 365;
                            break;

                        case DebitCardOperation.RemoveFromDigitalWallet:
                            height = 219;
                            break;

                        case DebitCardOperation.Unsuspend:
                            height = 365;
                            break;

                        default:
                            break;
                    }
                }

                return height;
            }

            // Only a null value reaches this throw; non-null values of other types have already
            // returned the default 300.
            throw new System.Exception($"LorvoVio.Presentation.DebitCardOperationToImageHeightConverter can only be applied to a DebitCardOperation");
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
