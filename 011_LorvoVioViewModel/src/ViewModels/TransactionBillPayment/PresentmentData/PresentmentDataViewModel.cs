/*
 * Sets up the presented-bill screen from a ParameterBillPayment. Prepare stores the parameter and
 * builds the Invoice from the payment's detailed recipient. It also turns the payee's presentment
 * references into input fields and then creates the Continue command. That command reads
 * Parameter, Form and ReferenceFields back from this view model when executed. PageTitle reads
 * Parameter, so it is only usable after Prepare has run.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.PresentmentData
{
    /// <summary>
    /// The bill that a biller presented for the customer's reference, with any further references
    /// the biller asks for now that the bill is known; Continue goes on to the payment form.
    /// </summary>
    public class PresentmentDataViewModel : MvxViewModel<ParameterBillPayment>
    {
        private readonly IMvxNavigationService _navigationService;

        public PresentmentDataViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();
        }

        public string PageTitle => Parameter.Title;

        public Invoice Invoice { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }

        public IEnumerable<InputFormField> ReferenceFields { get; private set; }

        public ICommand Continue { get; private set; }

        internal ParameterBillPayment Parameter { get; private set; }

        public override void Prepare(ParameterBillPayment parameter)
        {
            Parameter = parameter;
            var recipient = parameter.Payment.GetRecipient<RecipientDetailed>();
            Invoice = InvoiceCreator.Create(recipient);
            // The explicit cast requires the payee to be a PayeePresentment; any other payee type
            // throws InvalidCastException here. The navigation service and the payment's recipient
            // type go to the field builder along with the references.
            ReferenceFields = UtilitiesPayeeReference.GetFieldsForReferences(((PayeePresentment)recipient.Payee).PresentmentReferences,
                _navigationService, parameter.Payment.RecipientType).Fields;
            // Continue stays null until Prepare runs, so the screen cannot continue before it has
            // a parameter.
            Continue = new CommandContinuePresentment(this, _navigationService);
        }
    }
}
