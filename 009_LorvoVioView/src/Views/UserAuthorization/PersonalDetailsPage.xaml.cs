/*
 * Xamarin.Forms page for the personal details view model, with its look loaded from XAML and a
 * textless back button.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.UserAuthorization
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class PersonalDetailsPage : MvxContentPage<LorvoVio.ViewModel.ViewModels.UserAuthorization.PersonalDetails.PersonalDetailsViewModel>
    {
        public PersonalDetailsPage()
        {
            InitializeComponent();

            // An empty title leaves the back button text blank on pages pushed on top of this one.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
