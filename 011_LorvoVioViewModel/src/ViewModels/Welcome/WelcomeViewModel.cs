using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Welcome
{
    /// <summary>
    /// The first screen: its one command opens the gateway session and the pre-login shell.
    /// </summary>
    public class WelcomeViewModel : MvxViewModel
    {
        public ICommand GetStartedCommand { get; }

        public WelcomeViewModel(IMvxNavigationService navigationService)
        {
            GetStartedCommand = new CommandGetStarted(navigationService);
        }
    }
}
