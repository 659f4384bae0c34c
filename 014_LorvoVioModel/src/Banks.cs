/*
 * Result of a city bank lookup: the bank list plus instant payment limit and charges, kept as
 * gateway strings.
 */
using System.Collections.Generic;

namespace LorvoVio.Model
{
    public class Banks
    {
        public List<BankList> BankList { get; set; }
        public string InstantPaymentTransactionLimit { get; set; }
        public string InstantPaymentTransactionCharges { get; set; }
    }
}
