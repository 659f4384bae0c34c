using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;


namespace LorvoVio.Model.Transfer
{
    /// <summary>
    /// Runs a transfer to a beneficiary already saved with the bank, through the
    /// ITransferDomesticOnObsato gateway service. Initialize loads the source accounts, the
    /// beneficiaries of the first payee list entry and the limit. RecipientSelected fetches the
    /// chosen beneficiary's details and currencies. After FromAccountSelected, Validate sends only
    /// the payee id, source account, amount and note, and Execute confirms with the stored
    /// reference. No bank or address details are sent, because the payee is identified only by its
    /// PayId.
    /// </summary>
    public class TransferDomesticToObsato : TransferToRecipient
    {
        public async Task Initialize()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticOnObsato>().Initialize();

            PopulateFromResponse(response.Content.SrcLst);
            // Only the first payee list entry is used. A null or empty PayLst skips this step and
            // leaves the recipients as they were.
            if (!response.Content.PayLst.IsNullOrEmpty())
            {
                PopulateFromResponse(response.Content.PayLst[0].BnfLst);
            }
            PopulateFromResponse(response.Content.TxnLmt);
        }

        /// <summary>
        /// The gateway is called before Recipient is replaced, so a failing call leaves the
        /// previous recipient in place.
        /// </summary>
        public async Task RecipientSelected(Recipient recipient)
        {
            var request = new TransferDomesticOnObsatoSelectBeneficiaryRequest
            {
                PayId = recipient.Identifier
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticOnObsato>().SelectBeneficiary(request);

            // Starts from just the id and name of the chosen entry. The response's PayInfo and
            // currencies are then applied by the inherited helpers.
            Recipient = new SelectedRecipientDetails
            {
                Identifier = recipient.Identifier,
                Name = recipient.Name
            };

            PopulateFromResponse(response.Content.PayInfo);
            PopulateFromResponse(response.Content.CurrLst, response.Content.Curr);
        }

        public void FromAccountSelected(Account fromAccount)
        {
            FromAccount = fromAccount;
        }

        /// <summary>
        /// Needs RecipientSelected and FromAccountSelected first, because Recipient.Identifier and
        /// FromAccount.Number are read here.
        /// </summary>
        public override async Task Validate(Money amount, string reference)
        {
            var request = new TransferDomesticOnObsatoValidateRequest
            {
                PayId = Recipient.Identifier,
                FrActNo = FromAccount.Number,
                Curr = amount.Code.ToString(),
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(amount),
                TxnNot = reference
            };
            
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticOnObsato>().Validate(request);

            // The equivalent amount and rate are read straight from the content here, while the
            // once-off flow reads them from PaymentModel.
            PopulateFromResponse(amount, reference, response.Content.TxnRefNo, response.Content.ChrgMsg, response.Content.EqAmt, response.Content.FxRt);
        }

        public override async Task Execute()
        {
            var request = new TransferDomesticOnObsatoExecuteRequest
            {
                TxnRefNo = ValidateTransactionReferenceNumber,
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferDomesticOnObsato>().Execute(request);

            // The executed reference comes from RefNo, not TxnRefNo as in the once-off flow.
            ExecuteTransactionReferenceNumber = response.Content.RefNo;
            TransactionMessage = response.Content.TxnMsg;
        }
    }
}
