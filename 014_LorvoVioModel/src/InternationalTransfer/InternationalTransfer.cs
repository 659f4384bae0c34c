/*
 * Holds the state of one international transfer and hands each step to a transfer processor that
 * depends on whether the recipient is once-off. Initialize must come first, because every other
 * method calls the processor it creates. The select and validate methods record the user's choices
 * and amount before calling the processor, and Execute sends the reference number held in
 * TransactionValidated. The lists and results have internal setters and are not assigned in this
 * class. The methods here throw TechnicalException when a list the next step needs is empty.
 */
using Obsato.DotNetStandard.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    public class InternationalTransfer
    {
        private ITransferProcessor _transferProcessor;

        public TransferType TransferType { get; }

        public IReadOnlyList<Recipient> RecipientList { get; internal set; }

        public IReadOnlyList<Account> FromAccountList { get; internal set; }

        public IReadOnlyList<CurrencyCode> CurrencyList { get; internal set; }

        public IReadOnlyList<Charge> ChargeList { get; internal set; }

        /// <summary>
        /// Starts as an empty list, so HasPaymentReasons is false until a non-empty list is
        /// assigned.
        /// </summary>
        public IReadOnlyList<PaymentReason> PaymentReasonList { get; internal set; } = new List<PaymentReason>();

        public bool HasPaymentReasons { get { return PaymentReasonList.IsNullOrEmpty() == false; } }

        public IReadOnlyList<ClearingNetworkDetails> ClearingNetworkDetails { get; internal set; }

        public List<Country> CountryList { get; internal set; }

        public string FromAccountNumber { get; private set; }

        public Money Amount { get; private set; }

        public Account SelectedFromAccount { get; private set; }

        public Recipient SelectedRecipient { get; private set; }

        public TransactionValidated TransactionValidated { get; internal set; }

        public TransactionDetails TransactionDetails { get; internal set; }

        public Money TransactionLimit { get; internal set; }

        public Authorization Authorization { get; set; }

        public int ExecuteServiceCallCounter { get; set; }

        public InternationalTransfer(TransferType transferType)
        {
            TransferType = transferType;
        }

        public async Task Initialize(bool onceOff)
        {
            // A processor is built and initialized only when there is none or the once-off mode
            // has changed. Calling again with the same mode reuses the processor without a new
            // Initialize call, but the checks below still run.
            if (_transferProcessor == null || _transferProcessor.IsOnceOff != onceOff)
            {
                _transferProcessor = TransferProcessorCreator.Create(this, onceOff);
                await _transferProcessor.Initialize();
            }

            if (FromAccountList.Count == 0)
            {
                throw new TechnicalException(this.GetCodeContext(), null, "FromAccountList is empty", null);
            }

            // Only the once-off path needs countries, currencies and charges up front; the
            // saved-recipient path checks currencies and charges in SelectRecipientAndFromAccount
            // instead.
            if (onceOff)
            {
                if (CountryList.Count == 0)
                {
                    throw new TechnicalException(this.GetCodeContext(), null, "CountryList is empty", null);
                }

                if (CurrencyList.Count == 0)
                {
                    throw new TechnicalException(this.GetCodeContext(), null, "CurrencyList is empty", null);
                }

                if (ChargeList.Count == 0)
                {
                    throw new TechnicalException(this.GetCodeContext(), null, "ChargeList is empty", null);
                }
            }
        }

        public async Task ValidateNewRecipient(Account fromAccount, NewRecipientValidate recipientNewValidate)
        {
            SelectedFromAccount = fromAccount;
            Amount = recipientNewValidate.Amount;
            await _transferProcessor.Validate(recipientNewValidate);
        }

        public async Task SelectRecipientAndFromAccount(Recipient recipient, Account account)
        {
            // Both selections are stored before the processor call, so they stay set even if that
            // call or the checks below throw.
            SelectedRecipient = recipient;
            SelectedFromAccount = account;

            await _transferProcessor.SelectRecipientAndFromAccount(recipient, account);

            if (CurrencyList.Count == 0)
            {
                throw new TechnicalException(this.GetCodeContext(), null, "CurrencyList is empty", null);
            }

            if (ChargeList.Count == 0)
            {
                throw new TechnicalException(this.GetCodeContext(), null, "ChargeList is empty", null);
            }
        }

        public async Task Validate(Money amount, string chargeDescriptionKey, string paymentReasonKey, string paymentDetailsKey, string remittance, string reference, double? negotiatedRate = null, string negotiatedRateReference = null)
        {
            Amount = amount;
            await _transferProcessor.Validate(amount, chargeDescriptionKey, paymentReasonKey, paymentDetailsKey, remittance, reference, negotiatedRate, negotiatedRateReference);
        }

        /// <summary>
        /// Needs TransactionValidated to be assigned, which this class never does itself; if it is
        /// null, this throws NullReferenceException.
        /// </summary>
        public async Task Execute()
        {
            await _transferProcessor.Execute(TransactionValidated.ReferenceNumber);
        }
    }
}
