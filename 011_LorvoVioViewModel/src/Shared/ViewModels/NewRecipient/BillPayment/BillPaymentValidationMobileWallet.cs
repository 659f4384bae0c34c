/*
 * Gives the continue button two steps for mobile wallet billers. The first press verifies the
 * mobile number with GhiPSS and shows the returned account name, and the next press continues. Any
 * property change on a reference field resets the verified state, so an edited number must be
 * verified again before continuing.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Resources;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class BillPaymentValidationMobileWallet : BillPaymentValidation
    {
        public BillPaymentValidationMobileWallet(BillPaymentBillerNewViewModel viewModel) : base(viewModel)
        {
            
            _viewModel.ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextVerify;
            _viewModel.Name.Label = ResourcesSharedViewModelsNewRecipient.BeneficiaryNicknameLabel;
            PropertyChange();
        }

        /// <summary>
        /// On the first press the network operator comes from the payee's Identifier. The returned
        /// name is stored both in a disabled field on the view model and on the parameter.
        /// </summary>
        public override async Task Execute()
        {
            if (!IsMobileNumberVerified)
            {
                var cellPhoneNumber = GetCellphoneNumber();
                var networkOperator = _viewModel.Parameter.Payee.Identifier;
                var accountName = await new GhiPSS().VerifyMobileNumber(networkOperator, cellPhoneNumber);
                _viewModel.ObtainBeneficiaryName = new FormField("") { Value = accountName };
                IsMobileNumberVerified = true;
                _viewModel.ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextContinue;
                _viewModel.ObtainBeneficiaryName.IsEnabled = false;
                _viewModel.Parameter.BeneficiaryName = accountName;
            }
            else
                ExecuteHelper();
        }

        /// <summary>
        /// Returns the second semicolon-separated segment of the reference value. For example,
        /// "a;b;c" gives "b".
        /// </summary>
        private string GetCellphoneNumber() =>
             UtilitiesPayeeReference.GetReferenceValue(_viewModel.ReferenceFields).Value.Split(';')[1];

        private void PropertyChange()
            {
                foreach (InputFormField field in _viewModel.ReferenceFields)
                    field.PropertyChanged += Item_PropertyChanged;
            }

        /// <summary>
        /// This acts only when the number is verified, so repeated edits after a reset leave the
        /// button text and the cleared name alone.
        /// </summary>
        public void ResetControls()
        {
            if (IsMobileNumberVerified)
            {
                IsMobileNumberVerified = false;
                _viewModel.ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextVerify;
                _viewModel.ObtainBeneficiaryName = null;
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) => ResetControls();

        internal bool IsMobileNumberVerified { get; set; }
    }
}
