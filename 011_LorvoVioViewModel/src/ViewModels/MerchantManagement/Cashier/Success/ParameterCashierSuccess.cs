namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Success
{
    /// <summary>
    /// What was done for which cashier, as the success screen tells it.
    /// </summary>
    public class ParameterCashierSuccess
    {
        public string SuccessText1 { get; }
        public string SuccessText2 { get; }
        public string TransactionMessageText { get; }

        public ParameterCashierSuccess(string successText1, string successText2, string transactionMessageText)
        {
            SuccessText1 = successText1;
            SuccessText2 = successText2;
            TransactionMessageText = transactionMessageText;
        }
    }
}
