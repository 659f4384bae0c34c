/*
 * Handles continue for billers that need no mobile number check. The constructor sets the continue
 * text and the name label, and Execute runs the shared helper at once and completes synchronously.
 */
using System.Threading.Tasks;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class BillPaymentValidationOthers : BillPaymentValidation
    {
        public BillPaymentValidationOthers(BillPaymentBillerNewViewModel viewModel) : base(viewModel)
        {
            _viewModel.ButtonPrimaryText = ResourcesSharedViewModelsNewRecipient.GhiPSSInstantPayBeneficiaryNewPrimaryButtonTextContinue;
            _viewModel.Name.Label = ResourcesSharedViewModelsNewRecipient.BeneficiaryNameLabel;
        }

        public override Task Execute()
        {
            ExecuteHelper();
            return Task.CompletedTask;
        }
    }
}
