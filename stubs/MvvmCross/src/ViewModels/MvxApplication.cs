// Stand-in for MvvmCross, written from the project's callers.
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    /// <summary>The app's own class: registers its services and its start in Initialize.</summary>
    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>Makes <typeparamref name="TViewModel"/> the first screen.</summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
        }
    }

    /// <summary>Shows the first screen; the host calls it once setup has run.</summary>
    public interface IMvxAppStart
    {
        /// <summary>Set once the first screen has been asked for.</summary>
        bool IsStarted { get; }

        Task StartAsync(object hint = null);
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        public bool IsStarted { get; private set; }

        public Task StartAsync(object hint = null)
        {
            IsStarted = true;
            return Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<TViewModel>();
        }
    }
}
