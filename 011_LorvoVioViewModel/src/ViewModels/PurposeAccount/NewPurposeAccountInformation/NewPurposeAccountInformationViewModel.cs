using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.NewPurposeAccountInformation
{
    /// <summary>
    /// Tells a customer without goals what a savings goal is; "Count me in" starts the first one.
    /// </summary>
    public class NewPurposeAccountInformationViewModel : MvxViewModel
    {
        /// <summary>
        /// The bank's own words on its goals, set in the country customisation.
        /// </summary>
        public string AccountInformation => StateModel.CountryCustomisation.PurposeAccountInformationText;

        public ICommand CountMeInCommand { get; }

        public NewPurposeAccountInformationViewModel(IMvxNavigationService navigationService)
        {
            CountMeInCommand = new CommandAddNewSavingGoal(navigationService);
        }
    }
}
