/*
 * Code-behind for a XAML content view; the constructor only builds the controls declared in its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAmountDataBundleContentView : ContentView
    {
        public BillAmountDataBundleContentView()
        {
            InitializeComponent();
        }
    }
}
