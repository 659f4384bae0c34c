/*
 * Navigates to ExploreItemDetailViewModel with the tapped ExploreItem. One instance serves every
 * tile, and each tile passes its own item as the parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Explore.Detail;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;

namespace LorvoVio.ViewModel.ViewModels.Explore.Landing
{
    /// <summary>
    /// Opens the feed of the tapped tile.
    /// </summary>
    public class CommandExploreItemDetail : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandExploreItemDetail(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A parameter that is not an ExploreItem makes the cast throw InvalidCastException. A
            // null parameter passes the cast and is handed on as null.
            await _navigationService.Navigate<ExploreItemDetailViewModel, ExploreItem>((ExploreItem)parameter);
        }
    }
}
