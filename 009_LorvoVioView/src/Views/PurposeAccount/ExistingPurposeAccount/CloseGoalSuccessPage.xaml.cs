/*
 * Declares a page on the generic transaction success base, typed to the close-goal success view
 * model and tagged with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Shared;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CloseGoalSuccessPage : TransactionSuccessPage<ViewModel.ViewModels.PurposeAccount.CloseGoalSuccess.CloseGoalSuccessViewModel>
    {
        public CloseGoalSuccessPage()
        {
            // Loads this partial class's XAML markup, so it must run before any element declared
            // there is used.
            InitializeComponent();
        }
    }
}
