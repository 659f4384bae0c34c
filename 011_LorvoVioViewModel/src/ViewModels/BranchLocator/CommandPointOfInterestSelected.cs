using LorvoVio.Presentation.Executables;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// Asks the page to show the branch or ATM chosen in the list on the map.
    /// </summary>
    public class CommandPointOfInterestSelected : CommandBaseSynchronous
    {
        private readonly MvxInteraction<ItemPointOfInterest> _interaction;

        public CommandPointOfInterestSelected(MvxInteraction<ItemPointOfInterest> interaction) : base("")
        {
            _interaction = interaction;
        }

        public override void ExecuteImplementation(object parameter)
        {
            // A cleared selection comes without an item.
            if (parameter is ItemPointOfInterest pointOfInterest)
            {
                _interaction.Raise(pointOfInterest);
            }
        }
    }
}
