using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Success;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form
{
    /// <summary>
    /// Sends the limits entered for every transaction type to the bank, then shows the result.
    /// </summary>
    public class CommandUpdateTransactionLimit : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandUpdateTransactionLimit(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Validation runs first so the fields show their errors; nothing is sent unless every
        /// limit is within its range.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var items = _viewModel.TransactionLimitItems;

            // The bank joins the lists with commas, so each amount goes as a plain invariant
            // number, e.g. "1,500.00" typed becomes "1500.00".
            await _viewModel.AccountHolderTransactionLimit.Execute(
                items.Select(item => item.TransactionType).ToList(),
                items.Select(item => ToPlainAmount(item, item.DailyMaximumAmount)).ToList(),
                items.Select(item => ToPlainAmount(item, item.MaximumAmountPerTransaction)).ToList());

            await _navigationService.Navigate<SuccessViewModel, Model.TransactionLimitManagement.AccountHolderTransactionLimit>(_viewModel.AccountHolderTransactionLimit);
        }

        private static string ToPlainAmount(ListItemTransactionLimit item, FormField field)
        {
            return MoneyConverter.ToMoney(item.TransactionLimit.DailyLimit.Current.Code, field.GetValueAsString()).Amount.ToString(CultureInfo.InvariantCulture);
        }
    }
}
