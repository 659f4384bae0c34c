// Stand-in for MvvmCross, written from the project's callers.
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>A view shown for a view model.</summary>
    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
    }

    /// <summary>A view that names the view model type it shows.</summary>
    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }
}
