/*
 * Starts adding a new beneficiary within an international payment. It reinitializes the
 * international transfer model, then opens the first step of the new-recipient flow. That step
 * receives the data it needs and a command to continue with afterwards.
 */
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1;
using System;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary
{
    /// <summary>
    /// A command for creating a new beneficiary
    /// </summary>
    public class CommandBeneficiaryNew : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;

        /// <summary>
        /// Creates an instance of a command for a new beneficiary
        /// </summary>
        /// <param name="label"></param>
        /// <param name="viewModel"></param>
        /// <param name="navigationService"></param>
        internal CommandBeneficiaryNew(string label, BeneficiaryViewModel viewModel, MvvmCross.Navigation.IMvxNavigationService navigationService) : base(label)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Called with true here, while OperationInitializeInternationalBeneficiary calls it
            // with false. The reads on the next lines depend on the state this call sets up.
            await _viewModel.Parameter.InternationalTransfer.Initialize(true);

            // Passes the transfer type, country list and clearing network details, along with the
            // OnceOff flow. The continuation command stores the new recipient on the shared
            // payment parameter and navigates to the payment form.
            var parameterBeneficiaryNew = new ParameterBeneficiaryNew(
                _viewModel.Parameter.InternationalTransfer.TransferType,
                _viewModel.Parameter.InternationalTransfer.CountryList,
                ContainingFlow.OnceOff,
                new CommandContinueForNewRecipient(_navigationService, _viewModel.Parameter),
                _viewModel.Parameter.InternationalTransfer.ClearingNetworkDetails);

            // Opens step 1 of the new-recipient flow.
            await _navigationService.Navigate<BeneficiaryNewStep1ViewModel, ParameterBeneficiaryNew>(parameterBeneficiaryNew);
        }
    }
}
