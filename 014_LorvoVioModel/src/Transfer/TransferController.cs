using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model.Transfer
{
    /// <summary>
    /// Runs one domestic transfer flow: on this bank (OnUs) or to other banks (NotOnUs), of one
    /// transaction type. It lists the saved recipients of that kind, and holds the transfer the
    /// customer goes on with: to a saved recipient, or once-off to a new one.
    /// </summary>
    public class TransferController
    {
        private TransferDomesticToObsato _transferToObsato;
        private TransferDomesticToNonObsato _transferToNonObsato;

        public TransferDomesticOnceOffType TransferType { get; }

        /// <summary>
        /// The gateway's transaction type, such as "DAC"; the post-login menu offers the flow under
        /// the key "FT_" and this type.
        /// </summary>
        public string TransactionType { get; }

        /// <summary>
        /// The label of the menu entry that offers the flow, or null before the menu is loaded.
        /// </summary>
        public string PageTitle => StateModel.Menu?.GetMenu().FirstOrDefault(item => item.Key == "FT_" + TransactionType)?.Label;

        /// <summary>
        /// Null until a recipient is selected or a once-off transfer is chosen.
        /// </summary>
        public TransferToRecipient SelectedTransfer { get; private set; }

        public TransferController(TransferDomesticOnceOffType transferType, string transactionType)
        {
            TransferType = transferType;
            TransactionType = transactionType;
        }

        /// <summary>
        /// Loads the saved recipients, source accounts and limit of the flow's kind again, so a
        /// recipient saved since the last call is listed.
        /// </summary>
        public async Task Initialise()
        {
            SelectedTransfer = null;

            if (TransferType == TransferDomesticOnceOffType.OnUs)
            {
                _transferToObsato = new TransferDomesticToObsato();
                await _transferToObsato.Initialize();
            }
            else
            {
                _transferToNonObsato = new TransferDomesticToNonObsato(TransactionType);
                await _transferToNonObsato.Initialize();
            }
        }

        /// <summary>
        /// The saved recipients of every transfer Initialise has loaded.
        /// </summary>
        public IReadOnlyList<Recipient> GetCombinedRecipientList()
        {
            var recipients = new List<Recipient>();
            recipients.AddRange(_transferToObsato?.Recipients ?? new List<Recipient>());
            recipients.AddRange(_transferToNonObsato?.Recipients ?? new List<Recipient>());
            return recipients;
        }

        public async Task SelectDomesticToObsato(Recipient recipient)
        {
            await _transferToObsato.RecipientSelected(recipient);
            SelectedTransfer = _transferToObsato;
        }

        public Task SelectDomesticToNonObsato(Recipient recipient)
        {
            _transferToNonObsato.RecipientSelected(recipient);
            SelectedTransfer = _transferToNonObsato;
            return Task.CompletedTask;
        }

        public void SelectDomesticOnceOff(TransferDomesticOnceOff transfer)
        {
            SelectedTransfer = transfer;
        }

        public IReadOnlyList<Account> ListFromAccounts()
        {
            return SelectedTransfer.FromAccounts;
        }

        /// <summary>
        /// Sets the source account on the selected transfer; for a saved recipient at another bank
        /// the gateway then gives the currencies, limit and options for that account.
        /// </summary>
        public async Task SelectFromAccount(Account fromAccount)
        {
            switch (SelectedTransfer)
            {
                case TransferDomesticToObsato transfer:
                    transfer.FromAccountSelected(fromAccount);
                    break;

                case TransferDomesticToNonObsato transfer:
                    await transfer.FromAccountSelected(fromAccount);
                    break;

                case TransferDomesticOnceOff transfer:
                    transfer.FromAccountSelected(fromAccount);
                    break;
            }
        }
    }
}
