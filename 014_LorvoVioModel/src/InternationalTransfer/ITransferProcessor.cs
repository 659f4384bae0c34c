/*
 * Declares the contract a transfer processor fulfils within this assembly, covering setup,
 * new-recipient checks, choice of recipient and source account, checks on amount and payment
 * options, and execution by reference number. Every operation returns a Task, so callers await
 * each step. TransferType lists the kinds of transfer.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.Internals;
using Newtonsoft.Json.Linq;

namespace LorvoVio.Model.InternationalTransfer
{
    internal interface ITransferProcessor
    {
        bool IsOnceOff { get; }


        Task Initialize();


        /// <summary>
        /// Overload taking a new-recipient validation object; the other Validate overload checks
        /// the amount and the payment options instead.
        /// </summary>
        Task Validate(NewRecipientValidate recipientNewValidate);


        Task SelectRecipientAndFromAccount(Recipient recipient, Account fromAccount);


        /// <summary>
        /// Checks the payment amount, the selected option keys and the reference texts before
        /// execution. A negotiated rate and its reference replace the quoted rate.
        /// </summary>
        Task Validate(Money amount,
         string selectedChargeKey,
         string selectedPaymentReasonKey,
         string selectedPaymentDetailsKey,
         string remittance,
         string reference,
         double? negotiatedRate = null,
         string negotiatedRateReference = null);


        Task Execute(string transactionReferenceNumber);
    }

    /// <summary>
    /// Public, unlike the interface, so code outside this assembly can name a transfer type.
    /// </summary>
    public enum TransferType
    {
        International,


        RealTimeGrossSettlement,


        DomTransferNonResExchangeControl
    }
}
