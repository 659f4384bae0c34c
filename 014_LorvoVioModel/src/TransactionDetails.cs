/*
 * Normalises the results of four transfer and payment execute responses into one object holding a
 * reference number and a transaction message. The constructor is private, so instances come only
 * from the PopulateFromResponse factories.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;

namespace LorvoVio.Model
{
    public class TransactionDetails
    {
        public string ReferenceNumber { get; }

        public string TransactionMessage { get; }

        private TransactionDetails(string referenceNumber, string transactionMessage)
        {
            ReferenceNumber = referenceNumber;
            TransactionMessage = transactionMessage;
        }

        public static TransactionDetails PopulateFromResponse
            (TransferObsatoExecuteResponse response)
        {
            // This response names its reference field RefNo, while the other three use TxnRefNo.
            return new TransactionDetails(response.RefNo, response.TxnMsg);
        }

        public static TransactionDetails PopulateFromResponse
            (TransferOnceOffExecuteResponse response)
        {
            return new TransactionDetails(response.TxnRefNo, response.TxnMsg);
        }

        public static TransactionDetails PopulateFromResponse
            (ExecuteResponse response)
        {
            return new TransactionDetails(response.TxnRefNo, response.TxnMsg);
        }

        public static TransactionDetails PopulateFromResponse
            (PaymentExecuteResponse response)
        {
            return new TransactionDetails(response.TxnRefNo, response.TxnMsg);
        }
    }
}
