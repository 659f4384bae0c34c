// Stand-in for MvvmCross, written from the project's callers.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// View models are built by constructor injection, prepared, shown through the registered
    /// <see cref="IMvxViewPresenter"/> as instance requests, and initialised while their view shows.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxNavigationService(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        private IMvxViewPresenter Presenter => _iocProvider.Resolve<IMvxViewPresenter>();

        /// <summary>
        /// This stub ignores presentationBundle and cancellationToken in every overload, whereas
        /// MvvmCross puts the bundle's values on the request it hands the presenter.
        /// </summary>
        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            return Show(Load<TViewModel>());
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = Load<TViewModel>();
            viewModel.Prepare(param);
            return Show(viewModel);
        }

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            where TResult : class
        {
            var viewModel = Load<TViewModel>();
            var closed = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            viewModel.CloseCompletionSource = closed;
            viewModel.Prepare(param);
            await Show(viewModel);
            return (TResult)await closed.Task;
        }

        public async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var closed = await Presenter.Close(viewModel);
            viewModel.ViewDestroy(true);
            return closed;
        }

        public async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
            where TResult : class
        {
            // Taken off the view model first, so that removing its view does not complete it with null.
            var completion = viewModel.CloseCompletionSource;
            viewModel.CloseCompletionSource = null;
            var closed = await Close(viewModel, cancellationToken);
            completion?.TrySetResult(result);
            return closed;
        }

        public Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
        {
            return Presenter.ChangePresentation(hint);
        }

        private TViewModel Load<TViewModel>()
        {
            var viewModel = (TViewModel)_iocProvider.IoCConstruct(typeof(TViewModel));
            ((IMvxViewModel)viewModel).Prepare();
            return viewModel;
        }

        private async Task<bool> Show(IMvxViewModel viewModel)
        {
            // Initialize runs while the view is shown; navigation completes once both are done.
            var initialize = viewModel.Initialize();
            var shown = await Presenter.Show(new MvxViewModelInstanceRequest(viewModel));
            await initialize;
            return shown;
        }
    }
}
