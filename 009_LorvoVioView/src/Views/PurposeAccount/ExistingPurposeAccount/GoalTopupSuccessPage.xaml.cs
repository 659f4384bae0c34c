/*
 * Page code-behind that derives from TransactionSuccessPage with GoalTopupSuccessViewModel and
 * carries the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupSuccess;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class GoalTopupSuccessPage : TransactionSuccessPage<GoalTopupSuccessViewModel>
    {
        public GoalTopupSuccessPage()
        {
            // Loads the XAML markup of this partial class before the page is used.
            InitializeComponent();
        }
    }
}
