/*
 * Code-behind for a MvvmCross content view bound to SharedMonthDaySelectorViewModel and marked for
 * popup-sheet presentation.
 */
using Obsato.Xamarin.Forms.View.MVVMCross;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.Shared.ViewModels.SharedMonthDaySelector;

namespace LorvoVio.View.Shared.Selectors
{
    [MVVMCrossPopupSheetPresentation]
    public partial class SharedMonthDaySelector : MvxContentView<SharedMonthDaySelectorViewModel>
    {
        public SharedMonthDaySelector()
        {
            // Builds the controls declared in the paired XAML, which must happen before any of
            // them are used.
            InitializeComponent();
        }
    }
}
