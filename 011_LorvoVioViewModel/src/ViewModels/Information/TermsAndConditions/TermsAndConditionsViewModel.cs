using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions
{
    /// <summary>
    /// The bank's terms, which it wants accepted before the login completes: the document can be
    /// read, and continuing accepts it.
    /// </summary>
    public class TermsAndConditionsViewModel : MvxViewModel
    {
        public ICommand TermsAndConditionsDetailsCommand { get; }

        public ICommand CommandSubmit { get; }

        public TermsAndConditionsViewModel(IMvxNavigationService navigationService)
        {
            TermsAndConditionsDetailsCommand = new CommandTermsAndConditionsDetails(navigationService);
            CommandSubmit = new CommandAccept(navigationService);
        }
    }
}
