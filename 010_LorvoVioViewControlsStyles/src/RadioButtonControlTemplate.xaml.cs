/*
 * Code-behind for a compiled XAML resource dictionary whose constructor loads the resources
 * declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Controls.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioButtonControlTemplate : ResourceDictionary
    {
        public RadioButtonControlTemplate()
        {
            InitializeComponent();
        }
    }
}
