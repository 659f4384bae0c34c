using LorvoVio.ViewModel.Shared;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime
{
    /// <summary>
    /// The wording of the airtime screens: the customer's own number or another one, then the
    /// purchase.
    /// </summary>
    public class StringsForAirtime : IStringsForTransaction
    {
        public string BeneficiaryNewForSomeoneElse => Resources.BeneficiaryNewForSomeoneElse;
        public string BeneficiaryNewForMyself => Resources.BeneficiaryNewForMyself;
        public string FormRecipientLabel => Resources.FormRecipientLabel;
        public string ReviewInstruction => Resources.ReviewInstruction;
        public string ReviewPrimaryActionLabel => Resources.ReviewPrimaryActionLabel;
        public string BuyAirtimeTitle => Resources.BuyAirtimeTitle;
    }
}
