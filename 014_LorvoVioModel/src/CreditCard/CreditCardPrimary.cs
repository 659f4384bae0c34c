/*
 * A credit card subtype that adds nothing to the base card.
 */
namespace LorvoVio.Model.CreditCard
{
    public class CreditCardPrimary : CreditCard
    {
    }
}
