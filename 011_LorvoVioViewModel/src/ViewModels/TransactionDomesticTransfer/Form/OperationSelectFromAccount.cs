/*
 * Runs after the source account changes: it tells the transfer controller about the chosen
 * account, then has the form redo its limit prompt and currency setup from the refreshed transfer.
 * For not-on-us transfers it also adds the extra fields that the customisation and the transfer
 * call for.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    public class OperationSelectFromAccount : OperationBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;

        public OperationSelectFromAccount(FormViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var selectedAccount = _viewModel.FromAccount.Value as ListItemAccount;

            //This updates the available currencies too.
            await _viewModel.Parameter.TransferController.SelectFromAccount(selectedAccount.Account); 
            // These two steps must follow the await, since both read values that SelectFromAccount
            // refreshes.
            _viewModel.ShowDailyTransactionLimit();
            
            _viewModel.ProcessAvailableCurrencies();

            // On-us transfers need none of the extra fields below.
            if (_viewModel.Parameter.TransferController.TransferType == TransferDomesticOnceOffType.NotOnUs)
            {
                //Are we required to show the charge description command?
                if (_viewModel.NotOnUsFormCustomisation.DomesticTransferNotOnUsChargeDescriptionFieldRequired)
                {
                    _viewModel.CreateChargeDescriptionEntryIfRequired();
                }

                if (_viewModel.NotOnUsFormCustomisation.DomesticTransferNotOnPaymentReason != CountryCustomisationPaymentReason.None)
                {
                    _viewModel.CreatePaymentReasonEntryIfRequired();
                }

                // Unlike the other two, sender-receiver fields are gated only by the transfer, not
                // by the customisation.
                _viewModel.CreateSenderReceiverEntryIfRequired();

                _viewModel.IsTransactionDetailsAvailable = true;
                // The instant payment checkbox is shown only when the chosen account's currency is
                // MUR.
                _viewModel.ShowMIPSTransactionCheckBox(selectedAccount.Account.CurrencyCode == CurrencyCode.MUR);
            }
        }
    }
}
