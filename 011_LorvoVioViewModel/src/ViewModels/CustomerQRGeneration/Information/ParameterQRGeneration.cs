using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Information
{
    /// <summary>
    /// The account a QR code is created for, and the bank's banner about paying with one.
    /// </summary>
    public class ParameterQRGeneration
    {
        public ParameterQRGeneration(ListItemAccount account, string bannerContent)
        {
            Account = account;
            BannerContent = bannerContent;
        }

        public ListItemAccount Account { get; }

        public string BannerContent { get; }
    }
}
