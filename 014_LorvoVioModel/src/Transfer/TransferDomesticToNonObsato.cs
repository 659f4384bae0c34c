/*
 * Drives the domestic transfer steps of the ITransferDomesticNotOnObsato gateway service, each
 * resolved from StateGatewayClient.DependencyContainer, in the order Initialize,
 * RecipientSelected, FromAccountSelected, Validate and Execute. Each step sends a request and
 * copies the response into state held by TransferToRecipient, and later steps depend on that
 * state. The selected recipient's identifier feeds the account step, and the reference number
 * returned by validation is the only thing sent to execution.
 */
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Transfer
{
    public class TransferDomesticToNonObsato : TransferToRecipient
    {
        /// <summary>
        /// Passed unchanged to the gateway's Initialize; it is null when the constructor is called
        /// without an argument.
        /// </summary>
        private string _transferType;

        public TransferDomesticToNonObsato(string transactionType = null)
        {
            _transferType = transactionType;
        }

        /// <summary>
        ///     Initializes the transfer domestic to non obsato. 
        /// </summary>
        public async Task Initialize()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticNotOnObsato>().Initialize(_transferType);

            // When the response is unsuccessful nothing is populated, so the recipient list keeps
            // its earlier value, which is empty after construction.
            if (response.IsSuccessful)
            {
                // Process available accounts.
                PopulateFromResponse(response.Content.SrcLst);

                // Process available beneficiaries.
                if (!response.Content.PayLst.IsNullOrEmpty())
                {
                    // Only the beneficiaries of the first payee list are offered and any further
                    // PayLst entries are ignored; a null or empty PayLst leaves Recipients as it
                    // was.
                    PopulateFromResponse(response.Content.PayLst[0].BnfLst);
                }

                // Process transaction limits.
                PopulateFromResponse(response.Content.TxnLmt);
            }
        }

        /// <summary>
        ///     Get selected Recipient object
        /// </summary>
        /// <param name="recipient">Select recipient.</param>
        public void RecipientSelected(Recipient recipient)
        {
            // Builds a fresh selection with just identifier and name; the account number is filled
            // later from PayInfo by FromAccountSelected and Validate.
            Recipient = new SelectedRecipientDetails
            {
                Identifier = recipient.Identifier,
                Name = recipient.Name
            };
        }

        /// <summary>
        ///     Selects from account and get details by calling respective API. 
        /// </summary>
        /// <param name="fromAccount">Select From account.</param>
        public async Task FromAccountSelected(Account fromAccount)
        {
            // Recipient must already be set by RecipientSelected; if it is still null, reading
            // Recipient.Identifier throws NullReferenceException.
            var request = new TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountRequest
            {
                PayId = Recipient.Identifier,
                FrActNo = fromAccount.Number
            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticNotOnObsato>()
                .SelectBeneficiaryAndFromAccount(request);
            FromAccount  = fromAccount;
            // Instant payment details are created only when ShowInstantPay is true. The charge,
            // reason and sender/receiver lists filled below decide the Is...Required flags, and
            // callers pass their picks from them to SetNotOnUsValidateRequestParameter before
            // Validate.
            PopulateInstantPaymentDetails(response.Content.ShowInstantPay, response.Content.Fees, response.Content.InstantPayTxnLmt);
            PopulateFromResponse(response.Content.PayInfo);
            PopulateFromResponse(response.Content.TxnLmt);
            PopulateFromResponse(response.Content.CurrLst);
            PopulateChargeList(response.Content.ChrgesDesc);
            PopulatePaymentReasonList(response.Content.PayRsonDtls);
            PopulateSenderReceiverList(response.Content.SendRecLst);
        }

        /// <summary>
        ///     Validates Domestic To Not On Obsato
        /// </summary>
        /// <param name="amount">The amount.</param>
        /// <param name="reference">The reference.</param>
        public override async Task Validate(Money amount, string reference)
        {
            // Choices not made are sent as null: Charge?.Key is null when no charge was picked,
            // and MakeInstantPay is "Y" only after DidSelectInstantPayment(true).
            var request = new TransferDomesticNotOnObsatoValidateRequest()
            {
                Curr = amount.Code.ToString(),
                TxnAmt = amount.FromMoney(),
                TxnNot = reference,
                ChDesc = Charge?.Key,
                PayRson = PaymentReason?.Key,
                Rem1 = Remittance1,
                Rem2 = Remittance2,
                Rem3 = Remittance3,
                SenRecInf = SenderReceiverInformation?.Key,
                MakeInstantPay = InstantPaySelected ? "Y" : null,
                SenRecInf1 = SenderReceiverInformation1,
                SenRecInf2 = SenderReceiverInformation2
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticNotOnObsato>().Validate(request);
            Recipient.PopulateFromResponse(response.Content.PayInfo);
            // Stores TxnRefNo as ValidateTransactionReferenceNumber, which Execute sends back, so
            // Validate must run before Execute.
            PopulateFromResponse(amount, reference, response.Content.TxnRefNo, response.Content.ChrgMsg, response.Content.EqAmt, response.Content.FxRate);
        }

        /// <summary>
        ///     Executes this instance.
        /// </summary>
        public override async Task Execute()
        {
            // Carries only the reference number from Validate; no amount, account or recipient is
            // resent.
            var request = new TransferDomesticNotOnObsatoExecuteRequest()
            {
                TxnRefNo = ValidateTransactionReferenceNumber
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticNotOnObsato>().Execute(request);
            // Reads the execution reference by casting Content to OneTimePasswordResponse.
            ExecuteTransactionReferenceNumber = ((OneTimePasswordResponse)response.Content).TxnRefNo;
            TransactionMessage = response.Content.TxnMsg;
        }
    }
}
