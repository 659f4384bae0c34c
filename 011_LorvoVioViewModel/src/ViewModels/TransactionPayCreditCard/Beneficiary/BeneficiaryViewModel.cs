using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary
{
    /// <summary>
    /// The cards to pay: the customer's own credit cards and the saved cards of this bank, and a
    /// new card. Binds this screen to the menu entry code "PMT_CC".
    /// </summary>
    [MenuNavigation("PMT_CC")]
    public class BeneficiaryViewModel : MvxViewModel, IRecipientGroupable
    {
        private List<ListItemRecipientGroup> _recipients;

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        public ICommand NewRecipientCommand { get; }
        public ICommand RecipientSelectedCommand { get; }

        /// <summary>
        /// The payment the form, review and success screens go on with.
        /// </summary>
        internal Model.Payment.Payment Payment { get; } = new Model.Payment.Payment();

        public BeneficiaryViewModel(IMvxNavigationService navigationService)
        {
            NewRecipientCommand = new CommandNewRecipient(this, navigationService);
            RecipientSelectedCommand = new CommandRecipientSelected(this, navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitialize(this) { ShowActivityIndicator = true }.ExecuteAsync();

            // With no cards the list is not generated, so Recipients stays null.
            if (Payment.Recipients != null && Payment.Recipients.Any())
            {
                new OperationGenerateRecipientsList(Payment.Recipients, this, recipient => "").Execute(null);
            }
        }
    }
}
