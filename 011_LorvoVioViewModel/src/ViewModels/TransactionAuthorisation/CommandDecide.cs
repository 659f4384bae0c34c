using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// Approves or rejects the payment shown (an approval may first ask for a one-time password)
    /// and then shows the outcome. The screen has no note field, so a rejection sends none.
    /// </summary>
    public class CommandDecide : CommandBaseActivityIndicatorAsync
    {
        private readonly TransactionAuthorisationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly TransactionAuthorisationType _decision;

        public CommandDecide(TransactionAuthorisationViewModel viewModel, IMvxNavigationService navigationService, TransactionAuthorisationType decision) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _decision = decision;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var transactionAuthorisation = _viewModel.TransactionAuthorisation;
            if (_decision == TransactionAuthorisationType.Approval)
            {
                await transactionAuthorisation.ApproveTransactionAuthorisation();
            }
            else
            {
                await transactionAuthorisation.RejectTransactionAuthorisation(string.Empty);
            }

            await _navigationService.Navigate<SuccessViewModel, ParameterTransactionAuthorisation>(new ParameterTransactionAuthorisation(_decision, transactionAuthorisation));
        }
    }
}
