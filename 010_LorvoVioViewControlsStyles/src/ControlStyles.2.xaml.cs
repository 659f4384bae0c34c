using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Controls.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlStyles : ResourceDictionary
    {
    }
}
