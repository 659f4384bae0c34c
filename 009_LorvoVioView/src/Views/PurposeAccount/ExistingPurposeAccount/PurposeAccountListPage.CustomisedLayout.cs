/*
 * Builds the purpose-account list page by running the XAML setup and then swapping in a layout and
 * resources from a shared customisation class.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Utilities;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using Obsato.Xamarin.Forms.View.MVVMCross.Helpers;
using MvvmCross;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle(PresentationStyle.TertiaryNavigationBar)]
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        public PurposeAccountListPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the customised content replaces whatever content
            // the XAML assigned.
            Load();
        }
        private void Load()
        {
            // Resources are registered before Page(this) builds the content on the next line.
            LoadResources(LorvoVio.View.Controls.Customisation.PurposeAccount.PurposeAccountListPage.Resources);
            this.Content = LorvoVio.View.Controls.Customisation.PurposeAccount.PurposeAccountListPage.Page(this);
        }

    }
}
