using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model
{
    /// <summary>
    /// One reference field a biller asks for, such as an account or meter number, with the rules
    /// for its input and, for a choice, the values to choose from.
    /// </summary>
    public class PayeeReference
    {
        /// <summary>
        /// The gateway's id of the reference; "refNo" (or none) marks the main reference number.
        /// </summary>
        public string ReferenceID { get; private set; }

        public string Label { get; private set; }

        public string HelpText { get; private set; }

        /// <summary>
        /// A regular expression the value must match, or null.
        /// </summary>
        public string Format { get; private set; }

        public int? Length { get; private set; }

        /// <summary>
        /// A value the gateway already holds for the reference, as text.
        /// </summary>
        public string Value { get; private set; }

        public string InputType { get; private set; }

        /// <summary>
        /// False when the gateway does not say.
        /// </summary>
        public bool Required { get; private set; }

        /// <summary>
        /// The values to choose from, each with the gateway key as Value and its text as Label;
        /// empty for a free-text reference.
        /// </summary>
        public IEnumerable<LabeledValue> ReferenceValues { get; private set; } = new List<LabeledValue>();

        public void PopulateFromResponse(BillerReference reference)
        {
            ReferenceID = reference.RefId;
            Label = reference.RefLbl;
            HelpText = reference.RefHpTxt;
            Format = reference.Format;
            Length = reference.Length;
            Value = reference.RefVal?.ToString();
            InputType = reference.RefType;
            Required = reference.Required ?? false;
            ReferenceValues = (reference.RefValLst ?? new ReferenceValue[0])
                .Select(item => new LabeledValue { Label = item.Val, Value = item.Key }).ToList();
        }

        /// <summary>
        /// Null gives an empty list.
        /// </summary>
        internal static List<PayeeReference> ListFromResponse(IEnumerable<BillerReference> references)
        {
            return (references ?? new BillerReference[0]).Select(item =>
            {
                var reference = new PayeeReference();
                reference.PopulateFromResponse(item);
                return reference;
            }).ToList();
        }
    }
}
