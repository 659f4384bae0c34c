/*
 * Content view whose layout is declared in XAML, compiled at build time; the code only loads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.ViewModel.ViewModels.BranchLocator;
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.View.Views.BranchLocator
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BranchDetailView : ContentView
    {
        public BranchDetailView ()
		{
			// Builds the XAML-declared elements; without this call the view stays empty.
			InitializeComponent ();
		}

    }
}
