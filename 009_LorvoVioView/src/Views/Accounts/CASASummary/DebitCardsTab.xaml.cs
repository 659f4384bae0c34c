/*
 * Code-behind for a Tab whose layout is declared in its XAML markup.
 */
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    public partial class DebitCardsTab : Tab
    {
        public DebitCardsTab()
        {
            // Builds the XAML-declared content; without this call the tab renders empty.
            InitializeComponent();
        }
    }
}
