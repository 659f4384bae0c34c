using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// The rows of the bill payment review, each added only when the recipient, the biller's bill
    /// or the chosen product has a value for it.
    /// </summary>
    public static class ReviewListItemSummary
    {
        /// <summary>
        /// The reference the biller knows the customer by, under the biller's own label.
        /// </summary>
        public static void AddReferenceId(List<ListItemTransactionDetail> items, RecipientDetailed recipient)
        {
            var referenceValues = recipient.Payee?.ReferenceValues;
            if (!string.IsNullOrEmpty(referenceValues?.Value))
            {
                items.Add(new ListItemTransactionDetailItem(referenceValues.Label ?? TransactionsViewModelResources.ReviewLabelReference, referenceValues.Value));
            }
        }

        /// <summary>
        /// The account holder's name that a verification of the reference returned.
        /// </summary>
        public static void AddBeneficiaryName(List<ListItemTransactionDetail> items, RecipientDetailed recipient)
        {
            if (!string.IsNullOrEmpty(recipient.BeneficiaryName))
            {
                items.Add(new ListItemTransactionDetailItem(ResourcesSharedViewModelsNewRecipient.BeneficiaryNameLabel, recipient.BeneficiaryName));
            }
        }

        /// <summary>
        /// The kind of bill, the category the biller is listed under.
        /// </summary>
        public static void AddArea(List<ListItemTransactionDetail> items, RecipientDetailed recipient)
        {
            if (!string.IsNullOrEmpty(recipient.Payee?.Category))
            {
                items.Add(new ListItemTransactionDetailItem(Resources.ReviewBillerCategoryLabel, recipient.Payee.Category));
            }
        }

        /// <summary>
        /// The name the biller holds for the account, from the bill.
        /// </summary>
        public static void AddCustomerName(List<ListItemTransactionDetail> items, RecipientDetailed recipient)
        {
            var accountHolderName = (recipient.Payee as PayeePresentment)?.AccountHolderName;
            if (!string.IsNullOrEmpty(accountHolderName?.Value))
            {
                items.Add(new ListItemTransactionDetailItem(accountHolderName.Label, accountHolderName.Value));
            }
        }

        /// <summary>
        /// The bill's balance and the amount still outstanding.
        /// </summary>
        public static void AddBalance(List<ListItemTransactionDetail> items, RecipientDetailed recipient)
        {
            if (recipient.Payee is PayeePresentment payeePresentment)
            {
                if (payeePresentment.Balance != null)
                {
                    items.Add(new ListItemTransactionDetailItem(ResourcesSharedViewModelsNewRecipient.BalanceLabel, CultureAwareFormatter.FormatCurrency(payeePresentment.Balance)));
                }

                if (payeePresentment.OutstandingBalance != null)
                {
                    items.Add(new ListItemTransactionDetailItem(Resources.InvoiceAmountPayableLabel, CultureAwareFormatter.FormatCurrency(payeePresentment.OutstandingBalance)));
                }
            }
        }

        /// <summary>
        /// The bill's narration and due date; nothing for a payee that presents no bill.
        /// </summary>
        public static void AddBillInformation(List<ListItemTransactionDetail> items, PayeePresentment payeePresentment)
        {
            if (!string.IsNullOrEmpty(payeePresentment?.Narration))
            {
                items.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.TransactionsBillInformationLabel, payeePresentment.Narration));
            }

            if (payeePresentment?.DueDate != null)
            {
                items.Add(new ListItemTransactionDetailItem(Resources.BillInvoiceDetailCreatorExpireDayText, payeePresentment.DueDate.Value.ToString("dd/MM/yyyy")));
            }
        }

        /// <summary>
        /// The values entered for the biller's further references (all but the main reference,
        /// which AddReferenceId shows), each under its reference's label.
        /// </summary>
        public static void AddReferenceValues(List<ListItemTransactionDetail> items, IEnumerable<PayeeReference> references, RecipientDetailed recipient)
        {
            var additionalValues = recipient.Payee?.ReferenceValues?.AdditionalValues;
            if (references == null || additionalValues == null)
            {
                return;
            }

            foreach (var reference in references.Where(reference => reference.ReferenceID != null && additionalValues.ContainsKey(reference.ReferenceID)))
            {
                var value = additionalValues[reference.ReferenceID];
                // A choice shows its option's label rather than its code.
                var label = reference.ReferenceValues.FirstOrDefault(item => item.Value == value)?.Label ?? value;
                if (!string.IsNullOrEmpty(label))
                {
                    items.Add(new ListItemTransactionDetailItem(reference.Label, label));
                }
            }
        }

        /// <summary>
        /// The chosen data bundle and package; nothing for a payment that is no data bundle.
        /// </summary>
        public static void AddMobileDataBundle(List<ListItemTransactionDetail> items, BillPaymentDataBundleProductInformation dataBundle)
        {
            if (dataBundle?.MobileData != null)
            {
                items.Add(new ListItemTransactionDetailItem(Resources.FormDataBundleLabel, dataBundle.MobileData.BundleName));
            }

            if (dataBundle?.MobileDataPackage != null)
            {
                items.Add(new ListItemTransactionDetailItem(Resources.FormDataBundlePackageLabel, dataBundle.MobileDataPackage.PackageName));
            }
        }
    }
}
