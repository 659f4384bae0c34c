/*
 * Maps the payment group and payment type enums to the short codes the gateway expects in
 * beneficiary-list requests, as extension methods used by Payment.Initialise.
 */
using System;

namespace LorvoVio.Model.Payment
{
    internal static class PaymentEnumMapper
    {
        internal static string ToStringValue(this PaymentGroup paymentGroup)
        {
            switch (paymentGroup)
            {
                case PaymentGroup.BillPayment:
                    return "BP";

                case PaymentGroup.CreditCard:
                    return "BCD";

                case PaymentGroup.DataBundle:
                    return "DB";
                // Unmapped groups throw at once, so a new enum member needs a case here before it
                // can be sent.
                default:
                    throw new Exception($"There is no mapping of {paymentGroup} to _paymentGroup. Please add one");
            }
        }

        internal static string ToStringValue(this PaymentType paymentType)
        {
            switch (paymentType)
            {
                case PaymentType.Airtime:
                    return "PA";

                case PaymentType.MobileWallet:
                    return "MW";

                case PaymentType.BillPayment:
                    return "BP";
                case PaymentType.DataBundle:
                    return "DB";
                // Likewise for types; Payment.Initialise calls this only for mobile wallet and
                // airtime.
                default:
                    throw new Exception($"There is no mapping of {paymentType} to _paymentType. Please add one");
            }
        }
    }
}
