/*
 * Label and value of one reference number from a bill-payment response.
 */
namespace LorvoVio.Model.TransactionHistory
{
    public class ReferenceNumber
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
