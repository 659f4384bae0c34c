using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// A code entry with a line under it whose link opens a lookup of the code. It takes a
    /// TextEntryAndLinkViewModel as binding context and stays hidden without one.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewTextEntryAndLink : ContentView
    {
        public ContentViewTextEntryAndLink()
        {
            InitializeComponent();
            IsVisible = false;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            IsVisible = BindingContext != null;
        }
    }
}
