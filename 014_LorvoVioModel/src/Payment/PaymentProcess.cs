/*
 * Base class for the payment strategies chosen by Payment.SelectRecipient. Each subclass loads
 * recipient details and validates, while the shared helpers here write gateway results back into
 * the owning Payment through its internal setters. Biller queries are delegated to an optional
 * task object that a subclass may assign.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Payment.ProductInformation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.Model.Payment
{
    internal abstract class PaymentProcess
    {
        /// <summary>
        /// Throws NotSupportedException when the subclass has set no biller-query task.
        /// </summary>
        public async Task QueryBillerForPaymentDetails(PayeePresentment payee)
        {
            if (this.QueryBillerForPaymentDetailsTask != null)
            {
                await this.QueryBillerForPaymentDetailsTask.QueryBillerForPaymentDetails(payee);
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }

        public abstract Task LoadDetailsForRecipient();

        public abstract Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentProductInformation = null, Dictionary<string, string> additionalReferenceParameters = null);

        protected PaymentProcess(Payment payment)
        {
            this.Payment = payment;
        }

        protected Payment Payment { get; private set; }

        protected PaymentProcessTaskQueryBillerForPaymentDetails QueryBillerForPaymentDetailsTask { get; set; }

        /// <summary>
        /// A null or empty array gives an empty, non-null list, which leaves HasFromAccounts false
        /// and logs a gateway data error for the from-account list.
        /// </summary>
        protected void PopulateFromAccounts(AccountShortForm[] accounts)
        {
            var fromAccounts = new List<Account>();
            if (accounts != null && accounts.Length > 0)
            {
                System.Array.ForEach(accounts, a =>
                {
                    Account account = new Account();
                    account.PopulateFromResponse(a);

                    fromAccounts.Add(account);
                });
            }

            this.Payment.FromAccounts = fromAccounts;

            if (this.Payment.FromAccounts.Count == 0)
            {
                StateModel.Logger.LogGatewayDataError("frActLst", true, $"A response was recieved with no from accounts");
            }
        }

        /// <summary>
        /// The fee flag and message change only when a charge message is present; an empty or null
        /// message leaves both as they were.
        /// </summary>
        protected void PopulateFromResponse(SubmitOneTimeResponse response)
        {
            this.Payment.ValidateTransactionReferenceNumber = response.TxnRefNo;

            if (!response.ChrgMsg.IsNullOrEmpty())
            {
                this.Payment.IsTransactionFeeApplicable = true;
                this.Payment.TransactionChargeMessage = response.ChrgMsg;
            }
        }

        /// <summary>
        /// A null limit leaves the previous TransactionLimit unchanged.
        /// </summary>
        protected void PopulateTransactionLimit(GatewayMoney transactionLimit)
        {
            if (transactionLimit != null)
            {
                this.Payment.TransactionLimit = GatewayDataConversionsToModel.Money("txnLmt", transactionLimit);
            }
        }
    }
}
