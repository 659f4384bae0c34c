using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary
{
    /// <summary>
    /// The first screen of an international payment: the customer's saved beneficiaries abroad,
    /// and the way to a new one. Each screen starts a new transfer, which the form, review and
    /// success screens then share through Parameter.
    /// </summary>
    [MenuNavigation("FT_INTL")]
    public class BeneficiaryViewModel : MvxViewModel, IRecipientGroupable
    {
        private List<ListItemRecipientGroup> _recipients;

        public string Title => Resources.BeneficiaryTitleInternationalPayment;

        /// <summary>
        /// The icon each beneficiary is shown with.
        /// </summary>
        public string BeneficiaryIcon => "international_payment";

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        public ICommand NewBeneficiaryCommand { get; }
        public ICommand RecipientSelectedCommand { get; }

        internal ParameterInternationalPayment Parameter { get; }

        public BeneficiaryViewModel(IMvxNavigationService navigationService)
        {
            Parameter = new ParameterInternationalPayment(new Model.InternationalTransfer.InternationalTransfer(TransferType.International));
            NewBeneficiaryCommand = new CommandBeneficiaryNew(string.Empty, this, navigationService);
            RecipientSelectedCommand = new CommandRecipientSelected(this, navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            StateViewModel.Analytics.LogFlowStart(Flow.TransactionInternational);
            await new OperationInitializeInternationalBeneficiary(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }
    }
}
