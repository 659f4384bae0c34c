/*
 * Adds biller presentment reference inputs to a bill payment form. When the payee has presentment
 * references, Create builds the input fields, a tap command and package product information whose
 * reference value is read through a callback, so it always reflects what is in the fields at that
 * moment.
 */
using System.Linq;
using LorvoVio.Model;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    public class PayeeReferencesCreator
    {
        /// <summary>
        /// Set when Create succeeds; the callback reads its fields later.
        /// </summary>
        private IDataBundleBillerViewModel _viewModel;

        /// <summary>
        /// Returns this instance after setting up the view model, or null with the view model
        /// unchanged when there is no presentment payee or no presentment references.
        /// </summary>
        public PayeeReferencesCreator Create(IDataBundleBillerViewModel viewModel, IMvxNavigationService navigationService,
            RecipientDetailed recipientDetailed, RecipientType recipientType)
        {
            if (recipientDetailed != null)
            {
                var payeePresentment = recipientDetailed.Payee as PayeePresentment;
                if (payeePresentment != null && payeePresentment.PresentmentReferences.Any())
                {
                    _viewModel = viewModel;

                    /* Presentment Input Fields (BillerPaymentReference) */
                    viewModel.ReferenceFields =
                        UtilitiesPayeeReference.GetFieldsForReferences(payeePresentment.PresentmentReferences, navigationService, recipientType).Fields;
                    // Fields are opened through the navigation service when tapped.
                    viewModel.InputFormFieldTappedCommand = new CommandInputFormFieldTapped(navigationService);
                    /* Used for pass reference value to API */
                    viewModel.PaymentProductInformation = new BillPaymentPackageProductInformation(GetSelectedValue);

                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// Called by the product information whenever it needs the value, so it uses the current
        /// field contents, not those present when Create ran; the delegate also keeps this instance
        /// alive.
        /// </summary>
        private string GetSelectedValue()
        {
            return UtilitiesPayeeReference.GetReferenceValue(_viewModel.ReferenceFields).Value;
        }
    }
}
