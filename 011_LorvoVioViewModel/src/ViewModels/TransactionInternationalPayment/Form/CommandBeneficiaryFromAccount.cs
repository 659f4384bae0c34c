/*
 * Lets the user pick the account to pay from on the international payment form and, once an
 * account has been chosen, runs the beneficiary-and-from-account operation against the form view
 * model with that account so the form can react to it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    internal class CommandBeneficiaryFromAccount : CommandSelectAccount
    {
        private readonly FormViewModel _viewModel;

        internal CommandBeneficiaryFromAccount(FormViewModel viewModel, FormField fromAccount, IEnumerable<Account> fromAccounts, IMvxNavigationService navigationService, string? label = null) : base(fromAccount, fromAccounts, navigationService, label)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await base.ExecuteImplementationAsync(parameter);

            // When the base selection leaves SelectedAccount null, the follow-up operation is
            // skipped.
            if (SelectedAccount != null)
            {
                await new OperationBeneficiaryAndFromAccountSelected(_viewModel, SelectedAccount.Account).ExecuteAsync();
            }
        }
    }
}
