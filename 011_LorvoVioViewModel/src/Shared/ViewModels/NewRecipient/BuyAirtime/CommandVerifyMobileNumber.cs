/*
 * Verifies an airtime recipient's mobile number with GhiPSS and keeps the view model's verified
 * state in step with later edits. After a successful check it records the operator and number that
 * were verified. DetermineIfPayeeDetailsChanged then compares the current values with those to
 * decide whether the number still counts as verified. The verified flag, the displayed account
 * name and the primary button text are updated together.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Resources;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    public class CommandVerifyMobileNumber : CommandBaseAsynchronous
    {
        private readonly BuyAirtimeBeneficiaryNewViewModel _viewModel;
        private string _accountName;

        public CommandVerifyMobileNumber(BuyAirtimeBeneficiaryNewViewModel viewModel) : base("") =>
            _viewModel = viewModel;

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var mobileNumber = GetCellphoneNumber();
            var mobileOperator = _viewModel.GetMobileNetworkOperator();
            // These are cleared before the call so that, if verification throws, no earlier
            // operator and number remain recorded as verified.
            _viewModel.VerifyAndUpdateMobileNumberCoordinator.VerifiedMobileNetworkOperator = null;
            _viewModel.VerifyAndUpdateMobileNumberCoordinator.OriginalMobileNumber = null;
            _accountName = await new GhiPSS().VerifyMobileNumber(mobileOperator, mobileNumber);
            _viewModel.VerifyAndUpdateMobileNumberCoordinator.VerifiedMobileNetworkOperator = mobileOperator;
            _viewModel.VerifyAndUpdateMobileNumberCoordinator.OriginalMobileNumber = mobileNumber;

            // When an existing recipient's stored operator differs from the newly verified one,
            // the recipient is marked for update.
            if (_viewModel.Parameter.Payment != null && _viewModel.Parameter.Payment.SelectedRecipient != null
                && ((RecipientDetailed)_viewModel.Parameter.Payment.SelectedRecipient).Payee.Identifier != _viewModel.VerifyAndUpdateMobileNumberCoordinator.VerifiedMobileNetworkOperator)
                _viewModel.VerifyAndUpdateMobileNumberCoordinator.MobileNumberRequiresUpdate = true;

            MobileNumberVerified(true);
        }

        public void SetPrimaryButtonText(bool canContinue) =>
            _viewModel.ButtonPrimaryText =
                canContinue ? ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextContinue
                : ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextVerify;

        private string GetCellphoneNumber()
        {
            InputFormField inputFormField = _viewModel.ReferenceFields.FirstOrDefault();
            return inputFormField.Value as string;
        }

        internal void DetermineIfPayeeDetailsChanged()
        {
            var mobileNumber = GetCellphoneNumber();
            // The number counts as verified only if both the operator and the number equal what
            // was last verified. For example, changing one digit makes it false and clears the
            // name.
            var isVerified = _viewModel.GetMobileNetworkOperator() == _viewModel.VerifyAndUpdateMobileNumberCoordinator.VerifiedMobileNetworkOperator
                             && mobileNumber == _viewModel.VerifyAndUpdateMobileNumberCoordinator.OriginalMobileNumber;
            MobileNumberVerified(isVerified);
        }

        private void MobileNumberVerified(bool isVerified)
        {
            _viewModel.VerifyAndUpdateMobileNumberCoordinator.IsMobileNumberVerified = isVerified;

            if (_viewModel.Name == null)
                _viewModel.Name = new FormField("");
            // The account name from the last successful verification is shown only while the
            // number is verified.
            _viewModel.Name.Value = isVerified ? _accountName : null;

            SetPrimaryButtonText(isVerified);
        }
    }
}
