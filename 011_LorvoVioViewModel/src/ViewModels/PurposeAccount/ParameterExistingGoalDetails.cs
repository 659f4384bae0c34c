using LorvoVio.Model.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount
{
    /// <summary>
    /// Carries one existing goal, with its details loaded, to the goal's screens.
    /// </summary>
    public class ParameterExistingGoalDetails
    {
        public PurposeAccountDetails PurposeAccountDetails { get; }

        public ParameterExistingGoalDetails(PurposeAccountDetails purposeAccountDetails)
        {
            PurposeAccountDetails = purposeAccountDetails;
        }
    }
}
