/*
 * Code-behind for a XAML page typed to AboutUsViewModel and tagged with the PrimaryNavigationBar
 * presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Information.AboutUs;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Information
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class AboutUsPage : MvxContentPage<AboutUsViewModel>
    {
        public AboutUsPage()
        {
            // Loads the paired XAML markup, so elements named in it stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
