namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode
{
    /// <summary>
    /// The QR code to show, and whether a registration has just made it.
    /// </summary>
    public class ParameterDisplayQRCode
    {
        public string TradingName { get; }
        public string QrString { get; }
        public bool IsNewRegistration { get; }

        public ParameterDisplayQRCode(string tradingName, string qrString, bool isNewRegistration)
        {
            TradingName = tradingName;
            QrString = qrString;
            IsNewRegistration = isNewRegistration;
        }
    }
}
