using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Returns the chosen filter once the fields it uses are valid: a range of dates needs both
    /// dates, the end on or after the start; a range of amounts needs the maximum no less than the
    /// minimum. Otherwise the fields show why.
    /// </summary>
    public class CommandApplyFilter : CommandBaseAsynchronous
    {
        private readonly TransactionsFilterViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandApplyFilter(TransactionsFilterViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var filter = _viewModel.ChosenFilter();
            var form = new Form();
            if (filter.DateRange == DateRangeFilterType.Custom)
            {
                form.AddField(_viewModel.StartDate);
                form.AddField(_viewModel.EndDate);
            }

            _viewModel.MaxAmount.ClearValidations();
            if (filter.AmountType == AmountFilterType.Range && double.TryParse(filter.MinAmount, out var minimum))
            {
                _viewModel.MaxAmount.AddValidation(new FormFieldValidationDoubleMinimum(minimum, Resources.TransactionsFilterMaxAmountMessage));
                form.AddField(_viewModel.MaxAmount);
            }

            form.Validate(out _);
            if (form.IsValid)
            {
                await _navigationService.Close(_viewModel, filter);
            }
        }
    }
}
