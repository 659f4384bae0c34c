namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// String constants that are used between layers of the system.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// State response header value "success".
        /// </summary>
        public static string StatusSuccess = "success";

        /// <summary>
        /// Appended to the document id to form the saved statement file name.
        /// </summary>
        public static string PdfDocumentExtension = ".pdf";
        /// <summary>
        /// These action codes are sent as they are, so changing a value changes what the receiving
        /// side sees.
        /// </summary>
        public static string ProxyPayActionPay = "PAY";
        public static string ProxyPayActionRegistration = "REG";
        public static string ProxyPayActionUpdate = "UPD";
        public static string ProxyPayActionDeregistration = "DEL";

        /// <summary>
        /// The parameter key must also mach what is configured in featuremap.json -> featureLine -> featureUnit -> featureKey
        /// </summary>
        public static string FeatureProxyPayAccount = "PMT_FT_PROXY_PAY";

        /// <summary>
        /// Transaction type key of QR payments in the transaction history.
        /// </summary>
        public static string QRPaymentTransactionType = "QRPAYMENT";
    }
}
