namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.ShowQR
{
    /// <summary>
    /// A QR code to show, what it is for, and whether it was just created.
    /// </summary>
    public class ParameterShowQR
    {
        public ParameterShowQR(string qrCode, string description, bool isNew)
        {
            QRCode = qrCode;
            Description = description;
            IsNew = isNew;
        }

        public string QRCode { get; }

        public string Description { get; }

        public bool IsNew { get; }
    }
}
