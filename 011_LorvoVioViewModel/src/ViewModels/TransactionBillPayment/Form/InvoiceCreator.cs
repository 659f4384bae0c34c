/*
 * Builds the invoice summary shown at the top of the bill payment form. For a presentment payee
 * that is not a data bundle biller it fills only the parts the payee supplies: status header,
 * biller name, due date, reference, balance, payer, amount payable and bill information rows. For
 * other recipients a plain invoice shows a given label and a one-line recipient name.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Core;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// Static helpers that turn payee data into an Invoice.
    /// </summary>
    public static class InvoiceCreator
    {
        #region Public

        /// <summary>
        /// Returns null when the recipient is null, its payee is not a presentment payee, or the
        /// payee is a data bundle biller.
        /// </summary>
        public static Invoice Create(RecipientDetailed recipientPresentmentDetailedNew)
        {
            Invoice invoiceNew = null;

            var payeePresentmentNew = recipientPresentmentDetailedNew?.Payee as PayeePresentment;

            /* Anything other than Data Bundle then display invotice */
            if (payeePresentmentNew != null && !payeePresentmentNew.IsDataBundleBiller)
            {
                invoiceNew = new Invoice();
                
                // With no invoice status the header stays unset.
                if (payeePresentmentNew.InvoiceStatus.HasValue)
                {
                    invoiceNew.Header = InvoiceHeader(payeePresentmentNew.InvoiceStatus.Value);
                }

                if (!string.IsNullOrEmpty(recipientPresentmentDetailedNew.Payee.Name))
                    invoiceNew.BillerName = recipientPresentmentDetailedNew.Payee.Name;
                /* From Presentment */
                if (payeePresentmentNew.DueDate.HasValue)
                {
                    // The due date is shown as two-digit day, two-digit month and four-digit year,
                    // separated by slashes.
                    string dueDateString =  payeePresentmentNew.DueDate.Value.ToString("dd/MM/yyyy");
                    invoiceNew.DueDate = BillDueDate(dueDateString);
                }

                // The reference row appears only when the payee's reference value is not empty.
                if (!string.IsNullOrEmpty(payeePresentmentNew.ReferenceValues.Value))
                    invoiceNew.Reference = new LabelValue(payeePresentmentNew.ReferenceValues.Label, payeePresentmentNew.ReferenceValues.Value);

                if (payeePresentmentNew.Balance != null)
                    invoiceNew.Balance = new LabelValue(ResourcesSharedViewModelsNewRecipient.BalanceLabel, CultureAwareFormatter.FormatCurrency(payeePresentmentNew.Balance));

                if (payeePresentmentNew.AccountHolderName != null)
                    invoiceNew.Payer = new LabelValue(payeePresentmentNew.AccountHolderName.Label, payeePresentmentNew.AccountHolderName.Value);

                if (payeePresentmentNew.OutstandingBalance != null)
                    invoiceNew.Amount = new LabelValue(Resources.InvoiceAmountPayableLabel, CultureAwareFormatter.FormatCurrency(payeePresentmentNew.OutstandingBalance));

                if (!string.IsNullOrEmpty(payeePresentmentNew.Narration))
                    invoiceNew.BillInformation = new List<AdditionalDetails> { new AdditionalDetails(TransactionsViewModelResources.TransactionsBillInformationLabel, new [] {payeePresentmentNew.Narration})};
                // The narration row comes first, then one row for each additional value that
                // matches a known reference.
                var additionalDetailsNew = GetAdditionalReferenceValues(payeePresentmentNew.ReferenceValues.AdditionalValues,
                    payeePresentmentNew.References);
                if (additionalDetailsNew.Count > 0)
                {
                    if (invoiceNew.BillInformation == null)
                        invoiceNew.BillInformation = new List<AdditionalDetails>();

                    invoiceNew.BillInformation.AddRange(additionalDetailsNew);
                }

                // The separator shows whenever there is at least one bill information row, from
                // either source.
                if (invoiceNew.BillInformation != null)
                {
                    invoiceNew.IsSeparatorVisible = true;
                }
            }
            return invoiceNew;
        }

        /// <summary>
        /// A null recipient gives null. An empty recipient still gives an invoice with a header but
        /// no biller name.
        /// </summary>
        public static Invoice Create(string recipient, string headerLabel)
        {
            Invoice invoiceNew = null;

            if (recipient != null)
            {
                invoiceNew = new Invoice();

                invoiceNew.Header = InvoiceHeaderWithLabel(headerLabel);
                
                if (!string.IsNullOrEmpty(recipient))
                {
                    invoiceNew.BillerName = recipient;
                }
            }

            return invoiceNew;
        }

        private static LabelValue BillDueDate(string value)
        {
            return new LabelValue(Resources.BillInvoiceDetailCreatorExpireDayText, value);
        }

        /// <summary>
        /// Maps presentment status to the display status: Paid stays Paid and PartiallyPaid becomes
        /// Partial.
        /// </summary>
        private static InvoiceHeader InvoiceHeader(PayeePresentmentInvoiceStatus status)
        {
            InvoiceStatus invoiceHeader;

            switch (status)
            {
                case PayeePresentmentInvoiceStatus.Paid:
                    invoiceHeader = InvoiceStatus.Paid;
                    break;
                case PayeePresentmentInvoiceStatus.PartiallyPaid:
                    invoiceHeader = InvoiceStatus.Partial;
                    break;
                // Every other status value is shown as Unpaid.
                default:
                    invoiceHeader = InvoiceStatus.Unpaid;
                    break;
            }

            return new InvoiceHeader(Resources.InvoiceBillDetailsLabel, invoiceHeader);
        }

        /// <summary>
        /// Header with a caller-supplied label and no status badge.
        /// </summary>
        private static InvoiceHeader InvoiceHeaderWithLabel(string headerLabel)
        {
            InvoiceStatus invoiceHeader = InvoiceStatus.None;

            return new InvoiceHeader(headerLabel, invoiceHeader);
        }
        #endregion

        #region Private

        /* Additional Values of Payee + Input Fields + Payee Presentment */
        private static List<AdditionalDetails> GetAdditionalReferenceValues(
            Dictionary<string, string> additionalValues,
            IReadOnlyList<PayeeReference> payeeReferences)
        {
            // Pairs each additional value with the reference whose ReferenceID equals its key and
            // uses that reference's label. For example, values {"A":"123","B":""} with one
            // reference A labelled "Meter" give a single row "Meter" with "123"; B is skipped
            // because it is empty. Keys with no matching reference add nothing, and two references
            // with the same ID give two rows.
            var additionalDetails = new List<AdditionalDetails>();

            foreach (var key in additionalValues.Keys)
            {
                foreach (var payeeReference in payeeReferences)
                {
                    if (payeeReference.ReferenceID == key && !string.IsNullOrEmpty(additionalValues[key]))
                        additionalDetails.Add(new AdditionalDetails(payeeReference.Label, new[] { additionalValues[key] }));
                }
            }
                
            return additionalDetails;
        }

        #endregion
    }
}
