using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary
{
    /// <summary>
    /// The first airtime screen (menu entry "PMT_AIRTIME"): the saved airtime recipients, the
    /// customer's own number and another number. It starts the purchase's Payment.
    /// </summary>
    [MenuNavigation("PMT_AIRTIME")]
    [MenuNavigation("BB_AIRTIME")]
    public class BeneficiaryViewModel : MvxViewModel, IRecipientGroupable
    {
        private List<ListItemRecipientGroup> _recipients;

        public IStringsForTransaction StringsForTransaction { get; } = new StringsForAirtime();

        public string PageTitle => StringsForTransaction.BuyAirtimeTitle;

        public string MyselfCommandLabel => StringsForTransaction.BeneficiaryNewForMyself;

        public string NewBeneficiaryLabel => StringsForTransaction.BeneficiaryNewForSomeoneElse;

        public string BeneficiaryIcon => "airtime";

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        /// <summary>
        /// The page passes "True" for the customer's own number and "False" for another one.
        /// </summary>
        public ICommand NewBeneficiaryCommand { get; }

        public ICommand RecipientSelectedCommand { get; }

        internal Model.Payment.Payment Payment { get; } = new Model.Payment.Payment();

        public BeneficiaryViewModel(IMvxNavigationService navigationService)
        {
            NewBeneficiaryCommand = new CommandBeneficiaryNew(this, navigationService);
            RecipientSelectedCommand = new CommandRecipientSelected(this, navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitialize(this) { ShowActivityIndicator = true }.ExecuteAsync();

            // Each saved recipient shows its mobile number under its name.
            new OperationGenerateRecipientsList(Payment.Recipients ?? new List<Model.Recipient>(), this,
                recipient => ((recipient as Model.Recipient)?.Tag as BeneficiarySummary)?.ActNo).Execute(null);
        }
    }
}
