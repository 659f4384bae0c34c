/*
 * Opens the shared account picker for one side of a transfer and writes the pick back into a form
 * field. The account held by the opposite field is left out of the list. The picker's result is
 * only written when one is returned. FormViewModel creates one instance for each side, swapping
 * the two fields.
 */
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Form
{
    /// <summary>
    /// 
    /// </summary>
    public class CommandSelectAccount : CommandBaseAsynchronous
    {
        private readonly IEnumerable<Account> _accounts;
        /// <summary>
        /// The field for the other side of the transfer; its current account is excluded from the
        /// choices.
        /// </summary>
        private readonly FormField _accountToExclude;
        /// <summary>
        /// The field that receives the account the user picks.
        /// </summary>
        private readonly FormField _selectedAccount;
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="accounts"></param>
        /// <param name="accountToExclude"></param>
        /// <param name="selectedAccount"></param>
        /// <param name="navigationService"></param>
        public CommandSelectAccount(IEnumerable<Account> accounts, FormField accountToExclude, FormField selectedAccount, MvvmCross.Navigation.IMvxNavigationService navigationService) : base(string.Empty)
        {
            _accounts = accounts;
            _accountToExclude = accountToExclude;
            _selectedAccount = selectedAccount;
            _navigationService = navigationService;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override System.Threading.Tasks.Task ExecuteImplementationAsync(object parameter)
        {
            // With no accounts available, the picker is not opened.
            if (_accounts.IsNullOrEmpty())
                return;

            ListItemAccount accountToExcludeParameter = _accountToExclude.Value as ListItemAccount;
            // Null when the other field is empty or does not hold a ListItemAccount.
            Account accountToExclude = accountToExcludeParameter?.Account;

            // Accounts are compared by Number. With no account to exclude, the right side is null,
            // so any account with a non-null Number is listed. If the other field holds account
            // 123, every account but 123 is listed.
            var accountsList = _accounts.Where(account => account.Number != accountToExclude?.Number).Select(account => new ListItemAccount(account)).ToList();
            var parameterSharedAccountSelector = new ParameterSharedAccountSelector { Accounts = accountsList };

            // Awaits the picker and receives the chosen ListItemAccount as its result.
            ListItemAccount selectedAccount = await _navigationService.Navigate<SharedAccountSelectorViewModel, ParameterSharedAccountSelector, ListItemAccount>(parameterSharedAccountSelector);

            // A null result leaves the field's current value unchanged.
            if (selectedAccount != null)
            {
                _selectedAccount.Value = selectedAccount;
            }
        }
    }
}
