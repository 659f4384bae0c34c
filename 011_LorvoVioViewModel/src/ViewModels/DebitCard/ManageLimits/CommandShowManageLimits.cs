using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits
{
    /// <summary>
    /// Opens the screen where the customer changes the card's spending limits.
    /// </summary>
    public class CommandShowManageLimits : CommandBaseAsynchronous
    {
        public CommandShowManageLimits() : base("")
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
                await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<ManageLimitsViewModel, ParameterDebitCard>(parameterDebitCard);
            }
        }
    }
}
