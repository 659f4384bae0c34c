/*
 * Two ways to identify a beneficiary's account: AccountNumber or IBAN, defaulting to
 * AccountNumber.
 */
namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2
{
    public enum AccountNumberType
    {
        AccountNumber, IBAN
    }
}
