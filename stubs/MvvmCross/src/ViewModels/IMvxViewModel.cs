// Stand-in for MvvmCross, written from the project's callers.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// A view model as navigation drives it: Prepare, then Initialize while its view is shown,
    /// ViewAppearing each time the view appears, ViewDestroy once the view is removed.
    /// </summary>
    public interface IMvxViewModel
    {
        void Prepare();

        Task Initialize();

        void ViewAppearing();

        void ViewDestroy(bool viewFinishing = true);
    }

    /// <summary>A view model navigated to with a parameter.</summary>
    public interface IMvxViewModel<TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    /// <summary>
    /// A view model whose navigation awaits a result; the navigation service sets the
    /// completion source and completes it when the view model closes.
    /// </summary>
    public interface IMvxViewModelResult<TResult> : IMvxViewModel
    {
        TaskCompletionSource<object> CloseCompletionSource { get; set; }
    }

    public interface IMvxViewModel<TParameter, TResult> : IMvxViewModel<TParameter>, IMvxViewModelResult<TResult>
    {
    }
}
