/*
 * Drives a bill, credit card, airtime or data bundle payment against the gateway payment service.
 * Initialise loads saved beneficiaries for a payment group and type, and SelectRecipient then
 * picks a PaymentProcess strategy that receives this object and writes accounts, limits, charges
 * and references back into it through the internal setters. Validate records the chosen account,
 * amount and reference and asks the strategy to validate, after which Execute confirms the
 * transaction with the reference number that validation left behind. Several properties raise
 * change notifications through SetProperty so bound views update.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Payment.ProductInformation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.Model.Payment
{
    public class Payment : PropertyChangedNotifier
    {
        private IReadOnlyList<Payee> _payees;
        private IReadOnlyList<Account> _fromAccounts;
        private bool _hasFromAccounts;
        /// <summary>
        /// Built afresh by Initialise and exposed read-only through Recipients; null until
        /// Initialise has run.
        /// </summary>
        private List<Recipient> _recipients;
        private Recipient _recipient;
        /// <summary>
        /// Strategy chosen by SelectRecipient; QueryBillerForPaymentDetails and Validate call into
        /// it, so one of the SelectRecipient overloads must run first.
        /// </summary>
        private PaymentProcess _paymentProcess;

        public IReadOnlyList<Payee> Payees
        {
            get { return _payees; }
            internal set { SetProperty(ref _payees, value); }
        }

        public IReadOnlyList<Account> FromAccounts
        {
            get { return _fromAccounts; }
            internal set
            {
                // HasFromAccounts is recomputed only when SetProperty reports a change: false for
                // null or an empty list, true once at least one account is present.
                if (SetProperty(ref _fromAccounts, value))
                {
                    this.HasFromAccounts = _fromAccounts != null && _fromAccounts.Count > 0;
                }
            }
        }

        public bool HasFromAccounts
        {
            get { return _hasFromAccounts; }
            set { SetProperty(ref _hasFromAccounts, value); }
        }

        public Account SelectedFromAccount { get; private set; }

        public IReadOnlyList<Recipient> Recipients
        {
            get { return _recipients; }
        }

        public RecipientType RecipientType
        {
            get;
            private set;
        }

        public Recipient SelectedRecipient
        {
            get { return _recipient; }
            internal set { SetProperty(ref _recipient, value); }
        }

        public string OwnMobileNumber
        {
            get;
            set;
        }

        public Money Amount { get; private set; }

        public string Reference { get; private set; }

        public Money TransactionLimit { get; internal set; }

        private string _validateTransactionReferenceNumber;
        public string ValidateTransactionReferenceNumber
        {
            get { return _validateTransactionReferenceNumber; }
            internal set { SetProperty(ref _validateTransactionReferenceNumber, value); }
        }

        public string TransactionChargeMessage { get; internal set; }

        public bool IsTransactionFeeApplicable { get; internal set; }

        public string ExecuteTransactionReferenceNumber { get; private set; }

        public string TransactionMessage { get; private set; }

        public PaymentGroup PaymentGroup { get; private set; }

        public PaymentType PaymentType { get; private set; }

        public OneTimePassword OneTimePassword { get; private set; }

        public CreditCardPaymentDetails CreditCardPaymentDetails { get; internal set; }

        /// <summary>
        /// Null when nothing is selected or the selection is of another type.
        /// </summary>
        public T GetRecipient<T>() where T : Recipient
        {
            var t = _recipient as T;
            return t;
        }

        /// <summary>
        /// Builds the list request from the group and type codes, fetches the beneficiaries and
        /// flattens every catalogue's beneficiary list into one recipient list; an unmapped group
        /// throws in ToStringValue before any request is sent.
        /// </summary>
        public async Task Initialise(PaymentGroup paymentGroup, PaymentType paymentType)
        {
            var request = new ListBeneficiariesRequest
            {
                PayGrp = paymentGroup.ToStringValue()
            };

            // Mobile wallet and airtime send their own type code, bill payment sends none and data
            // bundle sends the group's code; any other type leaves PayTypCde at the request's
            // default.
            if (paymentType == PaymentType.MobileWallet || paymentType == PaymentType.Airtime)
            {
                request.PayTypCde = paymentType.ToStringValue();
            }
            else if (paymentType == PaymentType.BillPayment)
            {
                request.PayTypCde = null;
            }
            else if (paymentType == PaymentType.DataBundle)
            {
                request.PayTypCde = paymentGroup.ToStringValue();
            }

            if (paymentGroup == PaymentGroup.CreditCard)
            {
                request.FltPay = true;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPayment>().Initialize(request);

            // Replaced on every call, so an unsuccessful response or missing content leaves
            // Recipients empty rather than holding earlier beneficiaries.
            _recipients = new List<Recipient>();
            if (response.Content != null &&
                response.Content.CatzedPayLst != null &&
                response.IsSuccessful)
            {
                foreach (var sourceCatalogue in response.Content.CatzedPayLst)
                {
                    if (sourceCatalogue.BnfLst != null)
                    {
                        foreach (var item in sourceCatalogue.BnfLst)
                        {
                            _recipients.Add(Recipient.FromResponse(item));
                        }
                    }
                }
            }

            // Assigned after the gateway call, so while it is awaited these still hold the
            // previous group and type.
            this.PaymentGroup = paymentGroup;
            this.PaymentType = paymentType;
        }

        /// <summary>
        /// For an existing credit card recipient the strategy depends on its tag: a
        /// BeneficiarySummary with an account number gets the own-card process, one without gets
        /// the Jalmelio card process, and any other tag falls back to the generic
        /// existing-recipient process, as do all other recipient types.
        /// </summary>
        public async Task SelectRecipient(Recipient recipient, RecipientType recipientType)
        {
            this.RecipientType = recipientType;
            this.SelectedRecipient = recipient;

            if (recipientType == RecipientType.PayCreditCard_Existing)
            {
                if (recipient.Tag is BeneficiarySummary beneficiary)
                {
                    if (!string.IsNullOrWhiteSpace(beneficiary.ActNo))
                    {
                        _paymentProcess = new PaymentProcessExistingCardOwn(this, recipient);
                    }
                    else
                    {
                        _paymentProcess = new PaymentProcessExistingCardJalmelio(this, recipient);
                    }
                }
                else
                {
                    _paymentProcess = new PaymentProcessExisting(this, recipient);
                }
            }

            else
            {
                _paymentProcess = new PaymentProcessExisting(this, recipient);
            }

            await PerformSelectRecipientProcessing();
        }

        /// <summary>
        /// Once-off flows have no saved recipient, so SelectedRecipient is cleared; any type other
        /// than the three named ones gets the airtime once-off process.
        /// </summary>
        public async Task SelectRecipient(RecipientType recipientType)
        {
            this.RecipientType = recipientType;
            this.SelectedRecipient = null;

            if (recipientType == RecipientType.PayCreditCard_OnceOff)
            {
                _paymentProcess = new PaymentProcessOnceOffJalmelio(this);
            }
            else if (recipientType == RecipientType.BillPayment_OnceOff)
            {
                _paymentProcess = new PaymentProcessOnceOff(this);
            }
            else if (recipientType == RecipientType.BillPayment_OnceOff_Government)
            {
                _paymentProcess = new PaymentProcessOnceOffGovernment(this);
            }
            else // RecipientType.Airtime_OnceOff
            {
                _paymentProcess = new PaymentProcessAirtimeOnceOff(this);
            }

            await PerformSelectRecipientProcessing();
        }

        /// <summary>
        /// Only presentment payees trigger a biller query, which needs a strategy already set by
        /// SelectRecipient.
        /// </summary>
        public async Task SetNewRecipient(RecipientDetailedNew newRecipient)
        {
            this.SelectedRecipient = newRecipient;

            if (newRecipient.Payee is PayeePresentment)
            {
                await QueryBillerForPaymentDetails();
            }
        }

        public async Task QueryBillerForPaymentDetails()
        {
            // The selected recipient must be a RecipientDetailed; the strategy throws
            // NotSupportedException when it has no biller-query task.
            var payee = this.GetRecipient<RecipientDetailed>().Payee as PayeePresentment;
            await _paymentProcess.QueryBillerForPaymentDetails(payee);
        }

        public IEnumerable<PayeeReference> GetReferences()
        {
            // Null when nothing is selected or the selection is not a RecipientDetailed.
            var s = this.SelectedRecipient as RecipientDetailed;
            return s?.Payee.References;
        }

        public IEnumerable<PayeeReference> GetPresentmentReferences()
        {
            var s = this.SelectedRecipient as RecipientDetailed;
            // Also null when the payee is not a presentment payee.
            var p = s?.Payee as PayeePresentment;
            return p?.PresentmentReferences;
        }

        /// <summary>
        /// The selection is stored before the strategy is called, so it is kept even if validation
        /// fails; the amount goes out as the gateway money string plus its currency code, and the
        /// strategy sets ValidateTransactionReferenceNumber for Execute.
        /// </summary>
        public async Task Validate(Account fromAccount, Money amount, string reference, IPaymentProductInformation paymentValidate = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            this.SelectedFromAccount = fromAccount;
            this.Amount = amount;
            this.Reference = reference;

            await _paymentProcess.Validate(
                fromAccount.Number,
                GatewayDataConversionsFromModel.FromMoney(amount),
                amount.Code.ToString(),
                reference,
                paymentValidate,
                additionalReferenceParameters);
        }

        /// <summary>
        /// Confirms the transaction identified by the reference from Validate, so Validate must
        /// have run first.
        /// </summary>
        public async Task Execute()
        {
            var request = new ConfirmRequest
            {
                TxnRefNo = this.ValidateTransactionReferenceNumber
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPayment>().Execute(request);

            // A one-time password is created only for this response type; otherwise
            // OneTimePassword keeps whatever value it had before.
            if (response.GatewayClientResponseType == Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GatewayClientResponseType.PaymentOneTimePassword)
            {
                this.OneTimePassword = new OneTimePassword();
                this.OneTimePassword.PopulateFromResponse(response.Content);
            }

            this.ExecuteTransactionReferenceNumber = response.Content.TxnRefNo;
            this.TransactionMessage = response.Content.TxnMsg;
        }

        /// <summary>
        /// Fetches the notice PDF for a transaction and saves it in the user's documents folder,
        /// named as the reference number plus the PDF extension, returning the saved path.
        /// </summary>
        public async Task<string> DownloadNoticeOfPayment(string transactionReferenceNumber)
        {
            var request = new NoticeOfPaymentRequest
            {
                TxnRef = transactionReferenceNumber
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPayment>().DownloadNoticeOfPayment(request);

            var fileService = new FileService(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            var filePath = fileService.SaveFile(transactionReferenceNumber + Constants.PdfDocumentExtension, response.Content.PdfData);
            return filePath;
        }

        /// <summary>
        /// Clears the earlier recipient's accounts, selected account and card details before the
        /// strategy loads new ones, so they are not shown against the new recipient; setting
        /// FromAccounts to null also turns HasFromAccounts false when it changes.
        /// </summary>
        private async Task PerformSelectRecipientProcessing()
        {
            this.FromAccounts = null;
            this.SelectedFromAccount = null;
            this.CreditCardPaymentDetails = null;

            await _paymentProcess.LoadDetailsForRecipient();
        }
    }
}
