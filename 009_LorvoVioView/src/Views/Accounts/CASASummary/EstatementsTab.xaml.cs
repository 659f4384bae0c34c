/*
 * Code-behind for a tab whose layout comes entirely from its paired XAML markup.
 */
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    public partial class EstatementsTab : Tab
    {
        public EstatementsTab()
        {
            // Builds the XAML-declared controls; without this call the tab stays empty.
            InitializeComponent();
        }
    }
}
