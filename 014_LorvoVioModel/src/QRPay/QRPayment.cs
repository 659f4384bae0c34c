/*
 * Drives a QR payment in two gateway calls. Validate sends the scanned QR text or a terminal id,
 * then stores the parsed result and the default account it names. Execute then submits a PAY
 * action with the source account, amount and narrative, and returns the gateway's transaction
 * code. Both methods resolve the QR payment service from the shared gateway container on every
 * call.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Internals;
using System.Threading.Tasks;

namespace LorvoVio.Model.QRPay
{
    public class QRPayment
    {
        public ValidateQR ValidatedQRData { get; private set; }
        public string DefaultAccountNo { get; private set; }

        public async Task Validate(string qrString = null, string terminalId = null)
        {
            // IsQrScanned is true only when QR text is given, so a call with just a terminal id is
            // sent as not scanned.
            QRCodeValidateRequest request = new QRCodeValidateRequest()
            {
                Qr = qrString,
                TerminalId = terminalId,
                IsQrScanned = !string.IsNullOrEmpty(qrString),
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IQRCodePayment>().Validate(request);
            // A response without content leaves ValidatedQRData and DefaultAccountNo at their
            // earlier values, which are null if no earlier validation succeeded.
            if (response.Content != null)
            {
                ValidatedQRData = new ValidateQR();
                ValidatedQRData.populateFromResponse(response.Content);
                DefaultAccountNo = ValidatedQRData.GetDefaultAccount();
            }
        }

        /// <summary>
        /// The "PAY" action together with the amount and source account completes the payment; the
        /// result is the payment's reference (txnCode).
        /// </summary>
        public async Task<string> Execute(string fromAccountNumber, Money amount, string description)
        {
            ExecuteRequest request = new ExecuteRequest
            {
                FrmAct = fromAccountNumber,
                TxnAmt = amount.FromMoney(),
                Narrative = description,
                Action = "PAY"

            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IQRCodePayment>().Execute(request);
            // Returns null when the response carries no content.
            return response.Content?.TxnCode;
        }
    }
}
