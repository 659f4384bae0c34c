/*
 * Content view for an invoice summary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class InvoiceContentView : ContentView
	{
		public InvoiceContentView ()
		{
			InitializeComponent ();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// Visible only when the binding context is an Invoice; a null context or any other
			// type hides it.
			this.IsVisible = BindingContext is Invoice;
		}
	}
}
