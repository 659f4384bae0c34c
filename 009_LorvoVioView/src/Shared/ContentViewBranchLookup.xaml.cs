/*
 * Code-behind for a content view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewBranchLookup : ContentView
    {
        public ContentViewBranchLookup()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
