/*
 * Opens the shared item selector with one searchable entry per country in the parameter's country
 * list. Each entry shows the country name and carries the country as its Tag. The picked item is
 * written into the step-1 Country field, and a null result leaves that field unchanged.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1
{
    public class CommandCountry : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewStep1ViewModel _viewModel;
        private readonly IMvxNavigationService _navigationViewService;

        public CommandCountry(BeneficiaryNewStep1ViewModel viewModel, IMvxNavigationService navigationViewService) : base( "" )
        {
            _viewModel = viewModel;
            _navigationViewService = navigationViewService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Parameter is set in the view model's Prepare, which must have run before this
            // executes.
            var items = _viewModel.Parameter.CountryList.Select(c => new ListItem(c.Name, c)).ToList();

            var listParameter = new ParameterSharedItemSelector()
            {
                Items = items,
                AllowSearch = true
            };

            var result = await _navigationViewService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(listParameter);

            if (result != null)
            {
                _viewModel.Country.Value = result;
            }
        }
    }


}
