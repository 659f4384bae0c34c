using System.Collections.Generic;

namespace LorvoVio.Model
{
    /// <summary>
    /// The values entered for a payee's references: the main reference number (its parts joined
    /// with ';') and the other references by their id.
    /// </summary>
    public class PayeeReferenceCollection
    {
        public string Label { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Values of references other than the main one, keyed by reference id; sent to the
        /// gateway as extra request fields.
        /// </summary>
        public Dictionary<string, string> AdditionalValues { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Takes over the given values, replacing those held under the same ids.
        /// </summary>
        public void Update(Dictionary<string, string> additionalValues)
        {
            if (additionalValues != null)
            {
                foreach (var item in additionalValues)
                {
                    AdditionalValues[item.Key] = item.Value;
                }
            }
        }
    }
}
