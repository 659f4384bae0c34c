/*
 * Code-behind for an MvvmCross Forms page bound to the error contact-details view model, tagged
 * with the "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.ManageContactDetails
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorContactDetailsPage : MvxContentPage<ViewModel.ViewModels.ManageContactDetails.ErrorContactDetails.ErrorContactDetailsViewModel>
    {
        public ErrorContactDetailsPage()
        {
            // Builds the controls declared in the paired compiled XAML.
            InitializeComponent();
        }
    }
}
