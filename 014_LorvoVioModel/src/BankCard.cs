/*
 * Abstract base for card models. It holds card number, holder, masked number, expiry and both raw
 * and localized status, all publicly settable.
 */
using LorvoVio.Model;

namespace LorvoVio.Model
{
    public abstract class BankCard
    {
        public string Number { get; set; }

        public string HolderName { get; set; }

        public string MaskedCardNumber { get; set; }

        public string ExpiryDate { get; set; }

        public string LocalizedStatus { get; set; }

        public BankCardStatus Status { get; set; }
    }
}
