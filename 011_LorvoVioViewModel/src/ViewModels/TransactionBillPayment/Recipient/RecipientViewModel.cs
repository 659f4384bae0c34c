using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.Payment;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// The start of a bill payment: the customer's saved billers to pay, or a new biller. The
    /// country pays no government bills, so that command stays null and its entry is hidden.
    /// </summary>
    [MenuNavigation("PMT_BILL")]
    [MenuNavigation("BB_PAY_BILLS")]
    public class RecipientViewModel : MvxViewModel, IRecipientGroupable
    {
        private List<ListItemRecipientGroup> _recipients;

        public RecipientViewModel(IMvxNavigationService navigationService)
        {
            Payment = new Model.Payment.Payment();
            NewBillerCommand = new CommandNewBiller(this, navigationService);
            RecipientSelectedCommand = new CommandRecipientSelected(this, navigationService);
        }

        public string PageTitle => Resources.RecipientPageTitle;

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        public ICommand PayGovernmentBillCommand { get; }

        public CommandBase NewBillerCommand { get; }

        public ICommand RecipientSelectedCommand { get; }

        internal Model.Payment.Payment Payment { get; }

        /// <summary>
        /// Lists the saved billers; with none, the list stays empty and only the new biller
        /// entry shows.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeBillPayment(this) { ShowActivityIndicator = true }.ExecuteAsync();

            if (Payment.Recipients?.Any() == true)
            {
                new OperationGenerateRecipientsList(Payment.Recipients, this, recipient => "").Execute(null);
            }
        }
    }
}
