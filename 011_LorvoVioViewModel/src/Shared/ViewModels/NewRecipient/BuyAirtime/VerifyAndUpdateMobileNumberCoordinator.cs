namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    /// <summary>
    /// The state of a mobile number's verification on the recipient screen: whether the number
    /// and network shown are the ones verified, and whether a saved recipient's network has to be
    /// updated to the one verified.
    /// </summary>
    public class VerifyAndUpdateMobileNumberCoordinator
    {
        public CommandVerifyMobileNumber VerifyMobileNumberCommand { get; }

        public bool IsMobileNumberVerified { get; set; }

        public bool MobileNumberRequiresUpdate { get; set; }

        public string OriginalMobileNumber { get; set; }

        public string VerifiedMobileNetworkOperator { get; set; }

        public VerifyAndUpdateMobileNumberCoordinator(BuyAirtimeBeneficiaryNewViewModel viewModel)
        {
            VerifyMobileNumberCommand = new CommandVerifyMobileNumber(viewModel);
        }
    }
}
