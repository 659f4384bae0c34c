/*
 * XAML content view that stays visible only while a binding context is set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class BillerBundleAmountContentView : ContentView
	{
		public BillerBundleAmountContentView ()
		{
			InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A null binding context hides the view, and any non-null value shows it.
            IsVisible = BindingContext != null;
        }
    }
}
