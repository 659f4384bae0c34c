/*
 * Field change handler for airtime recipients. After the base own-or-other number handling, a
 * change to the first field, which holds the mobile number, rechecks whether the number still
 * matches the verified one, so editing it clears the verification.
 */
using LorvoVio.Presentation.InputForm;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    public class FieldValueChangeProcessorForMobileNumberInGhana : FieldValueChangeProcessorForOwnOrOtherMobileNumber
    {
        private readonly BuyAirtimeBeneficiaryNewViewModel _viewModel;

        public FieldValueChangeProcessorForMobileNumberInGhana(string ownNumber, BuyAirtimeBeneficiaryNewViewModel viewModel) : base(ownNumber) => 
            _viewModel = viewModel;

        public override void ProcessValueChanged(InputFormFieldCollection fieldCollection, InputFormField updatedField)
        {
            base.ProcessValueChanged(fieldCollection, updatedField);
            if (fieldCollection.GetFieldIndex(updatedField) == 0)
                _viewModel.VerifyAndUpdateMobileNumberCoordinator.VerifyMobileNumberCommand.DetermineIfPayeeDetailsChanged();
        }
    }
}
