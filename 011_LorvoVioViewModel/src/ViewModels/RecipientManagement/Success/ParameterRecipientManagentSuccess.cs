/*
 * Carries the two success-screen lines into the success view model. Both are get-only and set once
 * in the constructor.
 */
namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Success
{
    public class ParameterRecipientManagentSuccess
    {
        public string SuccessText1 { get; }
        public string SuccessText2 { get; }

        public ParameterRecipientManagentSuccess(string successText1, string successText2)
        {
            SuccessText1 = successText1;
            SuccessText2 = successText2;
        }
    }
}
