/*
 * Binds SuccessViewModel to a TransactionSuccessPage subclass whose layout is loaded from the
 * paired XAML.
 */
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Success;

namespace LorvoVio.View.Views.TransactionBuyAirtime
{
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
        }
    }
}
