/*
 * Builds the merchant registration form. The constructor adds all five fields to one shared Form:
 * trading name and mobile number through their own helpers, and account, category and city as
 * required only. Prepare receives the Merchant after construction. It prefills the mobile number
 * from the merchant's response and only then creates the account and category selector commands,
 * because both need the merchant's data. The register command is given the view model itself, so
 * it works with the fields and ShouldValidateTnC as they stand when it runs.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.TermsAndConditions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Form
{
    /// <summary>
    /// The registration as a merchant: the trading name, the number told of each payment, the
    /// account payments go into, the category and the city, and the accepted terms. Generating
    /// the QR code registers the merchant.
    /// </summary>
    public class FormViewModel : MvxViewModel<Merchant>
    {
        private readonly IMvxNavigationService _navigationService;
        private bool _shouldValidateTnC;

        /// <summary>
        /// Each field below is added to this Form in the constructor, so the form covers all five
        /// of them together.
        /// </summary>
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField TradingName { get; } = new FormField();
        public FormField MobileNumber { get; } = new FormField();
        public FormField RecipientAccount { get; } = new FormField();
        public FormField Category { get; } = new FormField();
        public FormField City { get; } = new FormField();

        /// <summary>
        /// Whether the terms are accepted; the registration waits for it.
        /// </summary>
        public bool ShouldValidateTnC
        {
            get => _shouldValidateTnC;
            set => SetProperty(ref _shouldValidateTnC, value);
        }

        public ICommand RecipientAccountCommand { get; private set; }
        public ICommand CategoryCommand { get; private set; }
        public ICommand AcceptTermsAndConditionCommand { get; }
        public ICommand GenerateMyQRCodeCommand { get; }

        public FormViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            MerchantFields.AddTradingName(Form, TradingName);
            MerchantFields.AddMobileNumber(Form, MobileNumber);
            MerchantFields.AddRequired(Form, RecipientAccount);
            MerchantFields.AddRequired(Form, Category);
            MerchantFields.AddRequired(Form, City);
            AcceptTermsAndConditionCommand = new CommandNavigate(() => _navigationService.Navigate<TermsAndConditionsViewModel>());
            GenerateMyQRCodeCommand = new CommandRegister(this, navigationService);
        }

        public override void Prepare(Merchant merchant)
        {
            MobileNumber.SetValueSafe(merchant.Response.MobileNumber);
            // These two commands stay null until Prepare runs, because they need the merchant's
            // accounts and the merchant itself. They are plain auto-properties with no change
            // notification, so they must be set here, before any view binds to them.
            RecipientAccountCommand = new CommandSelectAccount(RecipientAccount, merchant.Accounts, _navigationService);
            CategoryCommand = new CommandSelectCategory(Category, merchant, _navigationService);
        }
    }
}
