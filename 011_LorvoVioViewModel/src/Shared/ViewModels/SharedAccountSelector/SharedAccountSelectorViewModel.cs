using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector
{
    /// <summary>
    /// The account selector: lists the accounts it is given and closes with the one tapped, or
    /// with null when closed without a choice.
    /// </summary>
    public class SharedAccountSelectorViewModel : MvxViewModel<ParameterSharedAccountSelector, ListItemAccount>
    {
        public List<ListItemAccount> Accounts { get; private set; }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Runs with the tapped ListItemAccount.
        /// </summary>
        public ICommand AccountSelectedCommand { get; }

        public SharedAccountSelectorViewModel(IMvxNavigationService navigationService)
        {
            // Closed without a result, the awaiting caller gets null.
            CloseCommand = new CommandClose(this, navigationService);
            AccountSelectedCommand = new CommandAccountSelected(this, navigationService);
        }

        public override void Prepare(ParameterSharedAccountSelector parameter)
        {
            Accounts = parameter.Accounts;
        }
    }
}
