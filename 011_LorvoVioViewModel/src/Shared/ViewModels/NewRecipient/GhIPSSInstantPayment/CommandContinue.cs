/*
 * Runs the GhIPSS beneficiary screen's primary button once the form validates. In the unverified
 * state a press verifies the account. In the verified state it copies the name, account number,
 * bank and save choice into the parameter and hands it to the parameter's continue command.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using System;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment
{
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryNewViewModel _viewModel;
        public CommandContinue(BeneficiaryNewViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            // Form holds only the required account-number and bank rules, so a missing entry stops
            // execution before any lookup.
            _viewModel.Form.Validate(out var validationSummary);

            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (!_viewModel.IsAccountNumberVerified)
            {
                await _viewModel.VerifyAccount();
            }
            else
            {
                // Expects SelectedBank to hold a ListItem tagged with a BankBranch, as the bank
                // picker builds it.
                var bankBranch = (_viewModel.SelectedBank.Value as ListItem).Tag as Model.BankBranch;
                _viewModel.Parameter.Name = _viewModel.Name.GetValueAsString();
                _viewModel.Parameter.AccountNumber = _viewModel.AccountNumber.GetValueAsString();
                _viewModel.Parameter.BankName = bankBranch.BankName;
                _viewModel.Parameter.BankCode = bankBranch.BankCode;
                _viewModel.Parameter.MustSaveRecipient = _viewModel.MustSaveBeneficiary;
                _viewModel.Parameter.ContinueCommand.Execute(_viewModel.Parameter);
            }
        }
    }

}
