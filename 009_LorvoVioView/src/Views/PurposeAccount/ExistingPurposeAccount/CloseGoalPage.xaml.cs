/*
 * Code-behind for a MvvmCross Forms page typed to CloseGoalViewModel, tagged with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.ViewModel.ViewModels.PurposeAccount.CloseGoal;
using MvvmCross.Forms.Views;
using LorvoVio.Presentation.Attributes;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CloseGoalPage : MvxContentPage<CloseGoalViewModel>
    {
        #region constructors
        public CloseGoalPage()
        {
            // Loads the controls declared in the page's XAML markup.
            InitializeComponent();
        }
        #endregion
    }
}
