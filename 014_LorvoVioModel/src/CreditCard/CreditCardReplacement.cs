namespace LorvoVio.Model.CreditCard
{
    /// <summary>
    /// Defines a credit card account object
    /// </summary>
    public class CreditCardReplacement : CreditCard
    {
    }
}
