/*
 * Opens the debit card detail screen when a card is picked from a list. It wraps the item's card
 * in a ParameterDebitCard together with the view model type that created the command, so the
 * detail screen knows where to return. Any parameter that is not a ListItemDebitCard, including
 * null, does nothing.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    public class CommandDebitCardSelected : CommandBaseAsynchronous
    {
        private readonly Type _originatingViewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandDebitCardSelected(Type originatingViewModel, IMvxNavigationService navigationService) : base("") =>
            (_originatingViewModel, _navigationService) = (originatingViewModel, navigationService);

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ListItemDebitCard item)
            {
                var parameterDebitCard = new ParameterDebitCard(item.DebitCard)
                {
                    ReturnViewModelType = _originatingViewModel
                };
                await _navigationService.Navigate<DebitCardViewModel, ParameterDebitCard>(parameterDebitCard);
            }
        }
    }
}
