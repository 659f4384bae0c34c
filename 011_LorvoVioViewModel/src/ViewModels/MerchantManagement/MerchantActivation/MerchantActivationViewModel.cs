using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.TermsAndConditions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantActivation
{
    /// <summary>
    /// A business customer activates the business as a merchant: the trading name (the company's
    /// to start with), the category and the city, with the terms accepted. Payments go into the
    /// business's account, and the bank approves the merchant before its QR code can be shown.
    /// </summary>
    public class MerchantActivationViewModel : MvxViewModel<Merchant>
    {
        private readonly IMvxNavigationService _navigationService;
        private bool _shouldValidateTnC;

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField TradingName { get; } = new FormField();
        public FormField Category { get; } = new FormField();
        public FormField City { get; } = new FormField();

        public bool ShouldValidateTnC
        {
            get => _shouldValidateTnC;
            set => SetProperty(ref _shouldValidateTnC, value);
        }

        public ICommand CategoryCommand { get; private set; }
        public ICommand AcceptTermsAndConditionCommand { get; }
        public ICommand ActivateMerchantProfileCommand { get; }

        public MerchantActivationViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            MerchantFields.AddTradingName(Form, TradingName);
            MerchantFields.AddRequired(Form, Category);
            MerchantFields.AddRequired(Form, City);
            AcceptTermsAndConditionCommand = new CommandNavigate(() => _navigationService.Navigate<TermsAndConditionsViewModel>());
            ActivateMerchantProfileCommand = new CommandActivate(this, navigationService);
        }

        public override void Prepare(Merchant merchant)
        {
            TradingName.SetValueSafe(merchant.Response.CompanyName);
            CategoryCommand = new CommandSelectCategory(Category, merchant, _navigationService);
        }
    }
}
