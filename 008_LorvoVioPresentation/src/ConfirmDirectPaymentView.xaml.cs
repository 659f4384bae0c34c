/*
 * Defines two small immutable records for showing invoice details: a label paired with an invoice
 * status, and a label paired with a text value.
 */
using LorvoVio.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static System.String;

namespace LorvoVio.Presentation
{
    public class InvoiceHeader
    {
        public string Label { get; }
        public InvoiceStatus Status { get; }
        public InvoiceHeader(string label, InvoiceStatus status)
        {
            Label = label;
            Status = status;
        }
    }

    public class LabelValue
    {
        public string Label { get; }
        public string Value { get; }
        public LabelValue(string title, string value = null, string labelPostfix = ":")
        {
            // With the default postfix, ("Amount", "10") gives Label "Amount:"; a null or empty
            // postfix leaves the title unchanged.
            Label = title + (IsNullOrEmpty(labelPostfix) ? string.Empty : labelPostfix);
            Value = value;
        }
    }
}
