/*
 * Moves a bill payment from the entry form to the review screen. It checks the form, takes the
 * amount from whichever source the view model holds, and validates the payment with the chosen
 * source account and the entered reference values. When validation leaves a reference number on
 * the payment, it rebuilds the review rows on the shared navigation parameter and opens the review
 * page with that same parameter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Review;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using MvvmCross.Navigation;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// Continue command for the bill payment form; it reads and writes state held by the form view
    /// model passed in at construction.
    /// </summary>
    internal class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;

        private readonly FormViewModel ViewModel;

        internal CommandContinue(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            ViewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Runs the form's validation and lets execution go ahead only when every field added to
        /// the form, such as the source account and any bundle fields, is valid.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            ViewModel.Form.Validate(out string _);
            return ViewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // TransactionAmount is whatever the form view model was given; for a data bundle
            // biller it is the orchestrator, so the amount is the price of the selected package.
            var transactionAmount = ViewModel.TransactionAmount.Amount();
            var referenceValues = UtilitiesPayeeReference.GetReferenceValue(ViewModel.ReferenceFields);

            // The source account is read by casting the field value to ListItemAccount, so this
            // step relies on the account selector having stored that type; an empty string is
            // passed in the third position.
            await ViewModel.Payment.Validate(((ListItemAccount)ViewModel.FromAccount.Value).Account, transactionAmount, string.Empty,
               ViewModel.PaymentProductInformation, referenceValues.AdditionalValues);

            (ViewModel.Payment.SelectedRecipient as RecipientDetailed).Payee.ReferenceValues.Update(referenceValues.AdditionalValues);

            // By this point the recipient's payee has been given the entered reference values.
            // Navigation to review happens only when the payment carries a non-empty validation
            // reference number; otherwise the user stays on the form.
            if (!string.IsNullOrEmpty(ViewModel.Payment.ValidateTransactionReferenceNumber))
            {
                // The review list lives on the parameter that survives navigation, so it is
                // cleared first; without this, pressing continue again after coming back would add
                // every row a second time.
                ViewModel.Parameter.ListItemTransactionDetailReview.Clear();
                PopulateReviewListItems(ViewModel.Parameter.ListItemTransactionDetailReview);

                await _navigationService.Navigate<ReviewViewModel, ParameterBillPayment>(ViewModel.Parameter);
            }
        }

        /// <summary>
        /// Fills the review list: the payment reference row comes first when one exists, then the
        /// summary helper calls in this fixed order, all against one shared list.
        /// </summary>
        private void PopulateReviewListItems(List<ListItemTransactionDetail> items)
        {
            if (!string.IsNullOrEmpty(ViewModel.Parameter.Payment.Reference))
            {
                items.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.ReviewLabelReference, ViewModel.Parameter.Payment.Reference));
            }

            // The selected recipient is cast straight to RecipientDetailed, which this form
            // assumes for bill payments.
            var recipientDetailed = (RecipientDetailed)ViewModel.Payment.SelectedRecipient;

            ReviewListItemSummary.AddReferenceId(items, recipientDetailed);
            ReviewListItemSummary.AddBeneficiaryName(items, recipientDetailed);
            ReviewListItemSummary.AddArea(items, recipientDetailed);
            ReviewListItemSummary.AddCustomerName(items, recipientDetailed);
            ReviewListItemSummary.AddBalance(items, recipientDetailed);

            // Both casts here use "as", so the helpers receive null when the payee is not a
            // presentment payee or the product information is not data bundle information.
            ReviewListItemSummary.AddBillInformation(items, recipientDetailed.Payee as PayeePresentment);
            ReviewListItemSummary.AddReferenceValues(items, GetReferences(), recipientDetailed);

            ReviewListItemSummary.AddMobileDataBundle(items, ViewModel.PaymentProductInformation as BillPaymentDataBundleProductInformation);
        }

        /// <summary>
        /// Joins the payment's default references with its presentment references. If the default
        /// set is null the result is null; if only the presentment set is null the default set is
        /// returned alone.
        /// </summary>
        private IEnumerable<PayeeReference> GetReferences()
        {
            var referenceDefault = ViewModel.Payment.GetReferences();

            if (referenceDefault != null)
            {
                var referencePresentment = ViewModel.Payment.GetPresentmentReferences();

                if (referencePresentment != null)
                {
                    // Concat is lazy, so both sequences are read only when the caller enumerates
                    // the result.
                    referenceDefault = referenceDefault.Concat(referencePresentment);
                }
            }

            return referenceDefault;
        }
    }
}
