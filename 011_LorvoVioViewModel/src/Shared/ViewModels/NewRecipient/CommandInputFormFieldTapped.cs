using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    /// <summary>
    /// Runs when a selection field of a payee reference form is tapped: offers the field's values
    /// in the item selector and sets the chosen one.
    /// </summary>
    public class CommandInputFormFieldTapped : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandInputFormFieldTapped(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is InputFormField field && field.Values != null && field.Values.Any())
            {
                var items = field.Values.Select(value => new ListItem(value.Label, value)).ToList();
                var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

                // A dismissed selector keeps the current value.
                if (result != null)
                {
                    field.Value = result.Tag;
                }
            }
        }
    }
}
