namespace LorvoVio.ViewModel.Shared
{
    /// <summary>
    /// The wording a transaction flow shows, which differs between kinds of transaction.
    /// </summary>
    public interface IStringsForTransaction
    {
        string BeneficiaryNewForSomeoneElse { get; }
        string BeneficiaryNewForMyself { get; }
        string FormRecipientLabel { get; }
        string ReviewInstruction { get; }
        string ReviewPrimaryActionLabel { get; }
        string BuyAirtimeTitle { get; }
    }
}
