using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Form;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Information
{
    /// <summary>
    /// What taking payments by QR code offers a customer who is not a merchant yet; getting
    /// started opens the registration form.
    /// </summary>
    public class InformationViewModel : MvxViewModel<Merchant>
    {
        private readonly IMvxNavigationService _navigationService;
        private Merchant _merchant;

        public ICommand LetsGetStartedCommand { get; }

        public InformationViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            LetsGetStartedCommand = new CommandNavigate(() => _navigationService.Navigate<FormViewModel, Merchant>(_merchant));
        }

        public override void Prepare(Merchant merchant)
        {
            _merchant = merchant;
        }
    }
}
