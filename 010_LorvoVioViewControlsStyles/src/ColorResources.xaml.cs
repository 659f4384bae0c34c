/*
 * Xamarin.Forms resource dictionary whose entries are defined in its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Controls.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ColorResources : Xamarin.Forms.ResourceDictionary
    {
        public ColorResources()
        {
            // Loads the XAML-defined entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
