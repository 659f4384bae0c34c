/*
 * Code-behind for a Tab that gets its content from paired XAML markup.
 */
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    public partial class DetailsTab : Tab
    {
        public DetailsTab()
        {
            // Loads the XAML-declared layout; skipping it leaves the tab with no content.
            InitializeComponent();
        }
    }
}
