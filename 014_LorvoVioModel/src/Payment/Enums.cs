namespace LorvoVio.Model.Payment
{
    /// <summary>
    /// This enum defines the different payment types for Airtime and Wallet products
    /// </summary>
    public enum PaymentType
    {
        /// <summary>
        /// Separate from LorvoVio.Model.PaymentType, so the namespace decides which one is used.
        /// </summary>
        Airtime,


        MobileWallet,


        BillPayment,


        DataBundle
    }

    /// <summary>
    /// This enum defines product groups for a Biller
    /// </summary>
    public enum PaymentGroup
    {
        /// <summary>
        /// Explicit values keep the numbers stable.
        /// </summary>
        BillPayment = 0,


        CreditCard = 1,


        DataBundle = 2
    }

    public enum PaymentOptionBiller
    {
        /// <summary>
        /// NotSet is the default; the other names are kept as written.
        /// </summary>
        NotSet = 0,


        EXACT = 1,


        PART = 2,


        FULL = 3
    }
}
