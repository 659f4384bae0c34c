// Stand-in for MvvmCross, written from the project's callers.
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    /// <summary>A view model that is handed the navigation service by constructor injection.</summary>
    public abstract class MvxNavigationViewModel : MvxViewModel
    {
        protected MvxNavigationViewModel(ILoggerFactory logFactory, IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected virtual IMvxNavigationService NavigationService { get; }
    }

    public abstract class MvxNavigationViewModel<TParameter> : MvxNavigationViewModel, IMvxViewModel<TParameter>
    {
        protected MvxNavigationViewModel(ILoggerFactory logFactory, IMvxNavigationService navigationService)
            : base(logFactory, navigationService)
        {
        }

        public abstract void Prepare(TParameter parameter);
    }
}
