using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// The detail of the branch or ATM whose pin was tapped: its address, opening hours and
    /// services.
    /// </summary>
    public class BranchDetailViewModel : MvxViewModel
    {
        /// <summary>
        /// The detail view's own, empty until a pin's detail is shown.
        /// </summary>
        public BranchDetailViewModel()
        {
        }

        public BranchDetailViewModel(ItemPointOfInterest pointOfInterest)
        {
            PointOfInterest = pointOfInterest;
        }

        public ItemPointOfInterest PointOfInterest { get; }
    }
}
