/*
 * Xamarin.Forms page that MvvmCross binds to DebitCardManagementViewModel, tagged with the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.DebitCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class DebitCardManagementPage : MvxContentPage<DebitCardManagementViewModel>
    {
        public DebitCardManagementPage()
        {
            // Loads the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
