/*
 * Asks the navigation service to pop back to CreditCardSummaryViewModel with one presentation hint
 * rather than closing each screen, so the number of flow screens above the summary does not
 * matter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseSuccess
{
    /// <summary>
    /// Returns to the card's summary; the offer's screens are dropped.
    /// </summary>
    public class CommandDone : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandDone(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(CreditCardSummaryViewModel), false));
        }
    }
}
