namespace LorvoVio.Model.Transfer
{
    /// <summary>
    /// TransferDomesticOnceOffType is the custom type of the created once off account.
    /// Either on Obsato or not on Obsato.
    /// </summary>
    public enum TransferDomesticOnceOffType
    {
        /// <summary>
        /// OnUs is the default value.
        /// </summary>
        OnUs,


        NotOnUs
    }
}
