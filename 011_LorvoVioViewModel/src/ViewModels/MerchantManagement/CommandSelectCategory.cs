/*
 * Builds one list item per category code in the merchant's response and opens the shared selector
 * with search on. It then awaits the selector's result and writes the chosen item's label into the
 * field's Value and its code into Tag.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement
{
    /// <summary>
    /// Shows the merchant categories the gateway gave and writes the chosen one into the field,
    /// its code in Tag.
    /// </summary>
    public class CommandSelectCategory : CommandBaseAsynchronous
    {
        private readonly FormField _category;
        private readonly Merchant _merchant;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectCategory(FormField category, Merchant merchant, IMvxNavigationService navigationService) : base("")
        {
            _category = category;
            _merchant = merchant;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // With no category codes in the response, items is null and the selector is opened
            // with null Items.
            var items = _merchant.Response.MerchantCategoryCodes?
                .Select(category => new ListItem(category.Description, category.CategoryCode))
                .ToList<object>();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items, AllowSearch = true });
            // A null result leaves both Tag and Value unchanged.
            if (result != null)
            {
                // The code goes into Tag and the description into Value, so the field shows the
                // description while the code stays with it.
                _category.Tag = result.Tag;
                _category.Value = result.Label;
            }
        }
    }
}
