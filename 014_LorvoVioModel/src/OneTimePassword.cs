using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model
{
    /// <summary>
    /// A one-time password the gateway sent by SMS: the reference to confirm it with and the text
    /// shown around the entry field.
    /// </summary>
    public class OneTimePassword
    {
        public string TransactionReferenceNumber { get; private set; }

        /// <summary>
        /// The fixed start of the code, shown before the entry field.
        /// </summary>
        public string Prefix { get; private set; }

        public string HeaderLine1 { get; private set; }

        public string HeaderLine2 { get; private set; }

        public string Footer { get; private set; }

        /// <summary>
        /// Also takes the verify and confirm responses, which derive from OneTimePasswordResponse.
        /// A null response leaves every field as it was.
        /// </summary>
        public void PopulateFromResponse(OneTimePasswordResponse response)
        {
            if (response != null)
            {
                TransactionReferenceNumber = response.TxnRefNo;
                Prefix = response.OtpPfx;
                HeaderLine1 = response.OtpHdrLn1;
                HeaderLine2 = response.OtpHdrLn2;
                Footer = response.OtpFtr;
            }
        }
    }
}
