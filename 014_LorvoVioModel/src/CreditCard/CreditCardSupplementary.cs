/*
 * A supplementary card type that adds nothing to CreditCard itself.
 */
namespace LorvoVio.Model.CreditCard
{
    public class CreditCardSupplementary : CreditCard
    {
    }
}
