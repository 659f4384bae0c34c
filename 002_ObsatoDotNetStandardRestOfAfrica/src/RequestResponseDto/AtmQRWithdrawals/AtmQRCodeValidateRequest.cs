using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals
{
    /// <summary>
    /// There are two modes. When IsQrScanned is true, Qr holds the scanned text. Otherwise Qr is
    /// built from the chosen amount and the account number.
    /// </summary>
    public class AtmQRCodeValidateRequest
    {
        /// <summary>
        /// Default, QR code scanned value
        /// Otherwise QR code based on amount and Account no
        /// </summary>
        [JsonProperty("qr")]
        public string Qr { get; set; }

        /// <summary>
        /// IsQrScanned = true, if the QR code is scanned by clicking on the QR code scaan button
        /// IsQrScanned = flase, if the user is selecting the amount from FastCash Lists or selects Others (TextBox)
        /// </summary>
        [JsonProperty("isQrScanned")]
        public bool IsQrScanned { get; set; }

        /// <summary>
        /// Default, Exiting Action
        /// </summary>
        [JsonProperty("actCde")]
        public string Action { get; set; }
    }
}
