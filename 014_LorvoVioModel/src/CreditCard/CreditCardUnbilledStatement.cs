/*
 * Unbilled statement type that inherits all behaviour from CreditCardStatement unchanged.
 */
namespace LorvoVio.Model.CreditCard
{
    public class CreditCardUnbilledStatement : CreditCardStatement
    {
    }
}
