/*
 * Account picker for the new-beneficiary path of the international payment form: it reuses the
 * base account selection and, when an account ends up selected, unlocks the transaction details
 * section by setting IsTransactionDetailsAvailable on the form view model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    internal class CommandBeneficiaryNewFromAccount : CommandSelectAccount
    {
        private readonly FormViewModel _viewModel;

        internal CommandBeneficiaryNewFromAccount(FormViewModel viewModel, FormField fromAccount, IEnumerable<Account> fromAccounts, IMvxNavigationService navigationService, string? label = null) : base(fromAccount, fromAccounts, navigationService, label)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await base.ExecuteImplementationAsync(parameter);

            // The flag is only ever set to true here; with no selection its current value is left
            // unchanged.
            if (SelectedAccount != null)
            {
                _viewModel.IsTransactionDetailsAvailable = true;
            }
        }
    }
}
