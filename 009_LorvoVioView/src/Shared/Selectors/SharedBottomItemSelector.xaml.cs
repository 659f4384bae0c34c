/*
 * Code-behind for a XAML view whose constructor only loads its markup.
 */
using Obsato.Xamarin.Forms.View.MVVMCross;

namespace LorvoVio.View.Shared.Selectors
{
    [MVVMCrossBottomSheetPresentation]
    public partial class SharedBottomItemSelector
    {
        public SharedBottomItemSelector()
        {
            // Builds the XAML-declared elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
