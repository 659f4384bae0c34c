/*
 * Moves the inter-account transfer from the form to the review screen. Execution is gated on the
 * form being valid. The chosen accounts, amount and reference are then pushed into the shared
 * InterAccountTransfer model and validated there. Navigation to ReviewViewModel only happens after
 * that step completes.
 */
using LorvoVio.Model.InterAccountTransfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Review;
using Obsato.DotNetStandard.DataTypes;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Form
{
    /// <summary>
    /// 
    /// </summary>
    public class CommandNext : CommandBaseActivityIndicatorAsync
    {
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationViewService;
        private readonly FormViewModel _viewModel;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationViewService"></param>
        /// <param name="viewModel"></param>
        public CommandNext(MvvmCross.Navigation.IMvxNavigationService navigationViewService, FormViewModel viewModel)
        {
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool MayContinueWithExecute()
        {
            // The invalidity message is discarded; only IsValid, read after Validate, decides
            // whether execution proceeds.
            _viewModel.TransferForm.Validate(out string invalidityMessage);
            return _viewModel.TransferForm.IsValid;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Both account fields carry required validations, so past the gate they are expected
            // to hold ListItemAccount values.
            ListItemAccount toAccount = _viewModel.ToAccount.Value as ListItemAccount;
            ListItemAccount fromAccount = _viewModel.FromAccount.Value as ListItemAccount;

            // ToAccount must be set on the model before the next step, because the Money currency
            // is read from it.
            _viewModel.Parameter.InterAccountTransfer.ToAccountSelected(toAccount.Account);
            _viewModel.Parameter.InterAccountTransfer.FromAccountSelected(fromAccount.Account);

            // decimal.Parse uses the current culture and throws on text it cannot read. For
            // example, "150.25" becomes 150.25 in the destination account's currency.
            Money money = new Money(_viewModel.Parameter.InterAccountTransfer.ToAccount.CurrencyCode, decimal.Parse(_viewModel.Amount.GetValueAsString()));
            await _viewModel.Parameter.InterAccountTransfer.Validate(money, _viewModel.Reference.GetValueAsString());

            // The same Parameter object is passed on, so the review and success screens see the
            // state set up here.
            await _navigationViewService.Navigate<ReviewViewModel, ParameterInterAccountTransfer>(_viewModel.Parameter);
        }
    }
}
