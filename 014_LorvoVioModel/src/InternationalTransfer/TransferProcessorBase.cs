using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    /// <summary>
    /// Base class for handling the processing of Transfer API requests and responses.
    /// </summary>
    internal abstract class TransferProcessorBase
    {
        /// <summary>
        /// Constructor that accepts the target <see cref="InternationalTransfer"/>.
        /// </summary>
        protected TransferProcessorBase(InternationalTransfer internationalTransfer)
        {
            InternationalTransfer = internationalTransfer;
        }

        /// <summary>
        /// Indicates whether processing a Once Off transfer.
        /// </summary>
        public abstract bool IsOnceOff { get; }

        /// <summary>
        /// Gets the target <see cref="Model.InternationalTransfer.InternationalTransfer"/>.
        /// </summary>
        protected InternationalTransfer InternationalTransfer { get; }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.FromAccountList"/>.
        /// </summary>
        protected void PopulateFromAccounts(AccountLongForm[] srcLst)
        {
            var convert = new List<Account>();

            // A null or empty source list yields an empty list, never null, so callers can
            // enumerate FromAccountList without checks.
            if (!srcLst.IsNullOrEmpty())
            {
                convert = srcLst.Select(item =>
                {
                    var account = new Account();
                    account.PopulateFromResponse(item);
                    return account;
                }).ToList();
            }

            // Replaces the whole list on every call; earlier accounts are not merged.
            InternationalTransfer.FromAccountList = convert;
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.ChargeList"/>.
        /// </summary>
        /// <param name="chrgesDesc"></param>
        protected void PopulateChargeList(ChargeDescription[] chrgesDesc)
        {
            var convert = new List<Charge>();

            // Null or empty input leaves ChargeList as an empty list, not null.
            if (!chrgesDesc.IsNullOrEmpty())
            {
                convert = chrgesDesc.Select(item =>
                {
                    var charge = new Charge();
                    charge.PopulateFromResponse(item);
                    return charge;
                }).ToList();
            }

            InternationalTransfer.ChargeList = convert;
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.PaymentReasonList"/>.
        /// </summary>
        protected void PopulatePaymentReasonList(PayReason[] payRsonDtls)
        {
            var convert = new List<PaymentReason>();

            // Null or empty input leaves PaymentReasonList as an empty list, not null.
            if (!payRsonDtls.IsNullOrEmpty())
            {
                convert = payRsonDtls.Select(item =>
                {
                    var payReason = new PaymentReason();
                    payReason.PopulateFromResponse(item);
                    return payReason;
                }).ToList();
            }

            InternationalTransfer.PaymentReasonList = convert;
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.TransactionLimit"/>
        /// </summary>
        /// <param name="transactionLimit"></param>
        protected void PopulateTransactionLimit(GatewayMoney transactionLimit)
        {
            // A missing limit keeps any limit already set, unlike the list setters, which always
            // overwrite.
            if (transactionLimit != null)
            {
                // "txnLmt" names the source field for conversion diagnostics.
                InternationalTransfer.TransactionLimit = GatewayDataConversionsToModel.Money("txnLmt", transactionLimit);
            }
        }
    }
}
