/*
 * Three choices on the domestic transfer form share one flow. Each subclass names an option list
 * on the selected transfer and the form field to fill. The base class turns each option into a
 * ListItem, opens the shared item selector and writes the picked item into that field. Options and
 * Field are read when the command runs, not when it is built, so they follow whichever transfer is
 * selected at that moment. CommandContinue later reads the option back out of the field's ListItem
 * Tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    /// <summary>
    /// Opens the item selector with the options the gateway gave for the selected transfer and
    /// stores the choice (a ListItem whose Tag is the option) on the form's field; a dismissed
    /// selector keeps the earlier choice.
    /// </summary>
    public abstract class CommandChooseOption : CommandBaseAsynchronous
    {
        /// <summary>
        /// Protected so subclasses can reach the form's fields and Parameter.
        /// </summary>
        protected readonly FormViewModel ViewModel;
        private readonly IMvxNavigationService _navigationService;

        protected CommandChooseOption(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            ViewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Read each time the command runs; an empty list opens the selector with no items.
        /// </summary>
        protected abstract IEnumerable<KeyValueInformation> Options { get; }

        protected abstract FormField Field { get; }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each item shows the option's Value as its text and carries the whole option as its
            // Tag, so the full option can be recovered after the choice.
            var items = Options.Select(option => new ListItem(option.Value, option, "")).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

            if (result != null)
            {
                Field.Value = result;
            }
        }
    }

    /// <summary>
    /// Who pays the charges of a transfer to another bank.
    /// </summary>
    public class CommandChooseCharge : CommandChooseOption
    {
        public CommandChooseCharge(FormViewModel viewModel, IMvxNavigationService navigationService) : base(viewModel, navigationService)
        {
        }

        /// <summary>
        /// Comes from whichever transfer the controller has selected when the command runs.
        /// </summary>
        protected override IEnumerable<KeyValueInformation> Options => ViewModel.Parameter.TransferController.SelectedTransfer.ChargeList;

        protected override FormField Field => ViewModel.Charge;
    }

    /// <summary>
    /// Fills PaymentReason from the selected transfer's PaymentReasonList.
    /// </summary>
    public class CommandChoosePaymentReason : CommandChooseOption
    {
        public CommandChoosePaymentReason(FormViewModel viewModel, IMvxNavigationService navigationService) : base(viewModel, navigationService)
        {
        }

        protected override IEnumerable<KeyValueInformation> Options => ViewModel.Parameter.TransferController.SelectedTransfer.PaymentReasonList;

        protected override FormField Field => ViewModel.PaymentReason;
    }

    /// <summary>
    /// Fills SenderReceiver from the selected transfer's SenderReceiverDetailsList.
    /// </summary>
    public class CommandChooseSenderReceiver : CommandChooseOption
    {
        public CommandChooseSenderReceiver(FormViewModel viewModel, IMvxNavigationService navigationService) : base(viewModel, navigationService)
        {
        }

        protected override IEnumerable<KeyValueInformation> Options => ViewModel.Parameter.TransferController.SelectedTransfer.SenderReceiverDetailsList;

        protected override FormField Field => ViewModel.SenderReceiver;
    }
}
