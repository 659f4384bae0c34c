/*
 * Xamarin.Forms page for CreateUserNameViewModel, bound through MvvmCross and tagged with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.CreateUserName;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.UserAuthorization
{
    [PresentationStyle("PrimaryNavigationBar")]
	public partial class CreateUserNamePage : MvxContentPage<CreateUserNameViewModel>
	{
		public CreateUserNamePage()
		{
			InitializeComponent ();
            // An empty title means pages pushed on top of this one show a back button without
            // text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
	}
}
