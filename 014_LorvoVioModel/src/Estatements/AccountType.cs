namespace LorvoVio.Model.Estatements
{
    /// <summary>
    /// Statement account categories; CASA is the default.
    /// </summary>
    public enum AccountType
    {
        /// <summary>
        /// CASA (Current and Savings Accounts)
        /// </summary>
        CASA,


        /// <summary>
        /// Credit Card
        /// </summary>
        CreditCard,


        /// <summary>
        /// KYC (Know Your Customer)
        /// </summary>
        KYC
    }
}
