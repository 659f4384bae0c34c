using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Opens the card management screen, where the customer confirms the card's activation.
    /// </summary>
    public class CommandActivateCard : CommandBaseAsynchronous
    {
        public CommandActivateCard() : base("")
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
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<DebitCardManagementViewModel, ParameterDebitCard>(parameterDebitCard);
            }
        }
    }
}
