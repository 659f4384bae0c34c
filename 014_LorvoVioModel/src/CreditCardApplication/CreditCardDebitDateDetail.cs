using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.CreditCardApplication
{
    /// <summary>
    /// Represents a debit date class 
    /// </summary>
    public class CreditCardDebitDateDetail
    {
        /// <summary>
        /// The integer key is what gets submitted; the Val text is only for display.
        /// </summary>
        internal void PopulateFromResponse(KeyValueDto debitDate)
        {
            // A null key gives 0, and text that is not an integer throws.
            DebitDateKey = System.Convert.ToInt32(debitDate.Key);
            DebitDateValue = debitDate.Val;
        }

        /// <summary>
        /// Gets the debit date key for submission.
        /// </summary>
        public int DebitDateKey { get; private set; }

        /// <summary>
        /// Gets the actual debit date value.
        /// </summary>
        public string DebitDateValue { get; private set; }
    }
}
