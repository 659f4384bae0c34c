using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector
{
    /// <summary>
    /// Shows the accounts in the account selector and puts the chosen one, as a ListItemAccount,
    /// into the form field.
    /// </summary>
    public class CommandSelectAccount : CommandBaseAsynchronous
    {
        private readonly FormField _selectedAccount;
        private readonly IEnumerable<Account> _accounts;
        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// The account chosen by the latest run; null when the selector was dismissed.
        /// </summary>
        public ListItemAccount SelectedAccount { get; private set; }

        public CommandSelectAccount(FormField selectedAccount, IEnumerable<Account> accounts, IMvxNavigationService navigationService, string label = null) : base(label ?? string.Empty)
        {
            _selectedAccount = selectedAccount;
            _accounts = accounts;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            SelectedAccount = null;

            // With no accounts no selector is opened and the field keeps its value.
            if (_accounts == null || !_accounts.Any())
            {
                return;
            }

            var parameterSharedAccountSelector = new ParameterSharedAccountSelector { Accounts = _accounts.Select(account => new ListItemAccount(account)).ToList() };
            SelectedAccount = await _navigationService.Navigate<SharedAccountSelectorViewModel, ParameterSharedAccountSelector, ListItemAccount>(parameterSharedAccountSelector);

            if (SelectedAccount != null)
            {
                _selectedAccount.Value = SelectedAccount;
            }
        }
    }
}
