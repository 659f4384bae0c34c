/*
 * Code-behind for a transactions tab, built on the custom Tab control rather than the
 * Xamarin.Forms one.
 */
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    public partial class TransactionsTab : Tab
    {
        public TransactionsTab()
        {
            // Builds the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
