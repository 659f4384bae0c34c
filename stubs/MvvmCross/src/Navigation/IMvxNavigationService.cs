// Stand-in for MvvmCross, written from the project's callers.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Builds view models, runs their lifecycle and hands them to the presenter.
    /// </summary>
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        /// <summary>Completes with the result the view model closes with, or null when it closes without one.</summary>
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class;

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);

        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
            where TResult : class;

        Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default);
    }
}
