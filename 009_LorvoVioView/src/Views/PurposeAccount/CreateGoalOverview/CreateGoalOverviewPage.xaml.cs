/*
 * Xamarin.Forms page code-behind bound through MvvmCross to CreateGoalOverviewViewModel and tagged
 * "PrimaryNavigationBar".
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.CreateGoalOverview;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.PurposeAccount.CreateGoalOverview
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CreateGoalOverviewPage : MvxContentPage<CreateGoalOverviewViewModel>
    {
        public CreateGoalOverviewPage()
        {
            // Builds the controls declared in the page's XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
