using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// The item selector shown as a bottom sheet, e.g. the document upload's choice between the
    /// camera and a file: the same entries and choice, closing with the chosen ListItem, or with
    /// null when dismissed.
    /// </summary>
    public class SharedBottomItemSelectorViewModel : SharedItemSelectorViewModel
    {
        public SharedBottomItemSelectorViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
    }
}
