using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Opens the screen where the customer sets a new PIN for the card.
    /// </summary>
    public class CommandResetPin : CommandBaseAsynchronous
    {
        public CommandResetPin() : base("")
        {
        }

        /// <summary>
        /// Runs with the card's ParameterDebitCard, whose menu item the card screen has already
        /// set.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ParameterDebitCard parameterDebitCard)
            {
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<DebitCardResetPinViewModel, ParameterDebitCard>(parameterDebitCard);
            }
        }
    }
}
