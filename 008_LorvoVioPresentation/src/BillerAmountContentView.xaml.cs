/*
 * XAML content view that hides itself whenever it has no binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BillerAmountContentView : ContentView
	{
		public BillerAmountContentView ()
		{
			InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs after the base update, so a null binding context collapses the view instead of
            // showing empty fields.
            IsVisible = BindingContext != null;
        }
    }
}
