/*
 * Drives the beneficiary screen of a domestic transfer: it stores the transfer parameter, logs the
 * start of the flow, initialises the shared transfer controller and turns its combined recipient
 * list into grouped list items. Two commands act on the screen, one starting a new recipient and
 * one picking an existing recipient, and both read the parameter stored here. MvvmCross calls
 * Prepare before Initialize, so Parameter is set before Initialize reads it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary
{
    [MenuNavigation("FT_DAC")]
    public class BeneficiaryViewModel : MvxViewModel<ParameterDomesticTransfer>, IRecipientGroupable
    {
        private List<ListItemRecipientGroup> _recipients;

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        public ParameterDomesticTransfer Parameter { get; private set; }

        public ICommand NewBeneficiaryCommand { get; }
        public ICommand RecipientSelectedCommand { get; }

        public BeneficiaryViewModel(IMvxNavigationService navigationService)
        {
            NewBeneficiaryCommand = new CommandNewRecipient(this, navigationService);
            RecipientSelectedCommand = new CommandRecipientSelected(this, navigationService);
        }

        /// <summary>
        /// The menu opens the screen without a parameter: it then runs the flow of its key.
        /// </summary>
        public override void Prepare() => Prepare(new ParameterDomesticTransfer());

        public override void Prepare(ParameterDomesticTransfer parameter)
        {
            Parameter = parameter;

            // An OnUs transfer type is logged as the on-us flow; any other type is logged as the
            // not-on-us flow, together with the controller's transaction type.
            StateViewModel.Analytics.LogFlowStart((parameter.TransferController.TransferType == TransferDomesticOnceOffType.OnUs) ? Flow.DomesticOnUs : Flow.DomesticNotOnUs, parameter.TransferController.TransactionType);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The controller must finish initialising before its recipient list is read below, and
            // the activity indicator is shown while it runs.
            await new OperationInitialize(this) { ShowActivityIndicator = true }.ExecuteAsync();

            var recipients = Parameter.TransferController.GetCombinedRecipientList();
            // With no recipients, Recipients is left unset rather than given an empty list.
            if (recipients.Any())
            {
                new OperationGenerateRecipientsList(recipients, this, recipient => "").Execute(null);
            }
        }
    }
}
