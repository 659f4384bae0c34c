/*
 * Code-behind for a compiled XAML resource dictionary; InitializeComponent loads its declared
 * entries when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Controls.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StringResources : ResourceDictionary
    {
        public StringResources()
        {
            InitializeComponent();
        }
    }
}
