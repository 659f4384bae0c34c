/*
 * Saves step 1 of the international beneficiary form into the shared parameter and moves on to
 * step 2 with that same object. Execution goes ahead only when the form validates, so every
 * required field created in Prepare has been filled.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1
{
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewStep1ViewModel _viewModel;
        private readonly IMvxNavigationService _navigationViewService;
        public CommandContinue(BeneficiaryNewStep1ViewModel viewModel, IMvxNavigationService navigationViewService) : base("")
        {
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out var validationSummary);

            return _viewModel.Form.IsValid;
        }


        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new step-1 object replaces any earlier one, so going back and continuing again
            // overwrites the saved values.
            _viewModel.Parameter.InternationalPaymentRecipientNewStep1 = new ParameterBeneficiaryNewStep1()
            {
                BeneficiaryName = _viewModel.Name.GetValueAsString(),
                Address1 = _viewModel.AddressLine1.GetValueAsString()
            };

            // These fields exist only for some transfer types, so each is copied only when present
            // and otherwise keeps its default.
            if (_viewModel.AddressLine2 != null)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep1.Address2 = _viewModel.AddressLine2.GetValueAsString();
            }

            if (_viewModel.Country != null)
            {
                // Country is stored as the picked ListItem itself; a Value that is not a ListItem
                // gives null.
                _viewModel.Parameter.InternationalPaymentRecipientNewStep1.Country = _viewModel.Country.Value as ListItem;
            }

            if (_viewModel.City != null)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep1.City = _viewModel.City.GetValueAsString();
            }

            await _navigationViewService.Navigate<BeneficiaryNewStep2ViewModel, ParameterBeneficiaryNew>(_viewModel.Parameter);
        }

    }

}
