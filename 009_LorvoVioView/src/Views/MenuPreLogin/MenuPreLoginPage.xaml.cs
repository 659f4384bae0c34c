/*
 * Code-behind for a content page that MvvmCross shows with Position set to the master pane of a
 * master-detail layout, not wrapped in a navigation page, built from compiled XAML.
 */
using LorvoVio.ViewModel.ViewModels.MenuPreLogin;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MenuPreLogin
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, Position = MasterDetailPosition.Master, WrapInNavigationPage = false, Title = "Menu")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPreLoginPage : MvxContentPage<MenuPreLoginViewModel>
    {
        public MenuPreLoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the platform neither pops this page
        /// nor closes the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
