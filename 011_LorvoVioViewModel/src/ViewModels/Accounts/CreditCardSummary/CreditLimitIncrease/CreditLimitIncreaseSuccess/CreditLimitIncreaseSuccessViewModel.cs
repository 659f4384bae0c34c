using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseSuccess
{
    /// <summary>
    /// The new limit is applied; Done returns to the card, which shows it.
    /// </summary>
    public class CreditLimitIncreaseSuccessViewModel : MvxViewModel
    {
        public ICommand DoneCommand { get; }

        public CreditLimitIncreaseSuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandDone(navigationService);
        }
    }
}
