/*
 * Plain data types describing a biller invoice and its extra detail sections for display.
 */
using System.Collections.Generic;

namespace LorvoVio.Presentation
{
    public class AdditionalDetails
    {
        public string Title { get; }
        public string[] Details { get; }

        /// <summary>
        /// The postfix is appended to the title: Account with the default postfix gives Account:,
        /// while a null or empty postfix leaves Account unchanged.
        /// </summary>
        public AdditionalDetails(string title, string[] details, string titlePostfix = ":")
        {
            Title = title + (string.IsNullOrEmpty(titlePostfix) ? string.Empty : titlePostfix);
            Details = details;
        }
    }

    public class Invoice
    {
        public InvoiceHeader Header { get; set; }
        public string BillerName { get; set; }
        public LabelValue Payer { get; set; }
        public LabelValue Balance { get; set; }
        public LabelValue Amount { get; set; }
        public LabelValue DueDate { get; set; }
        public LabelValue Reference { get; set; }
        public List<AdditionalDetails> BillInformation { get; set; }
        public bool IsSeparatorVisible { get; set; }
    }
}
