/*
 * Code-behind for the master-detail page that MvvmCross presents as the root of that layout, not
 * wrapped in a navigation page, with its XAML compiled.
 */
using LorvoVio.ViewModel.ViewModels.MenuPreLoginMain;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MenuPreLoginMain
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Root, WrapInNavigationPage = false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPreLoginMainPage : MvxMasterDetailPage<MenuPreLoginMainViewModel>
    {
        public MenuPreLoginMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true consumes every back press, so the back button cannot dismiss this root
        /// layout.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
