/*
 * Code-behind for an MvvmCross page typed to GoalTopupFormViewModel, marked with a
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupForm;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class GoalTopupFormPage : MvxContentPage<GoalTopupFormViewModel>
    {
        public GoalTopupFormPage()
        {
            // Loads the paired XAML markup, so its named controls exist only after this call.
            InitializeComponent();
        }
    }
}
