using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class ExistingGoalDetailsPage : MvxContentPage<ExistingGoalDetailsViewModel>
    {
    }
}
