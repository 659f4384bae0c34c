using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Form;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Information
{
    /// <summary>
    /// What paying with a QR code offers, before the customer's first code for an account; getting
    /// started opens the form, closing returns to the accounts.
    /// </summary>
    public class InformationViewModel : MvxViewModel<ParameterQRGeneration>
    {
        private ParameterQRGeneration _parameter;

        public InformationViewModel(IMvxNavigationService navigationService)
        {
            CloseBannerCommand = new CommandNavigate(() => navigationService.Close(this));
            ThankYouCommand = new CommandNavigate(async () =>
            {
                await navigationService.Close(this);
                await navigationService.Navigate<FormViewModel, ListItemAccount>(_parameter.Account);
            });
        }

        public HtmlWebViewSource BannerContent => new HtmlWebViewSource { Html = _parameter.BannerContent };

        public ICommand ThankYouCommand { get; }

        public ICommand CloseBannerCommand { get; }

        public override void Prepare(ParameterQRGeneration parameter)
        {
            _parameter = parameter;
        }
    }
}
