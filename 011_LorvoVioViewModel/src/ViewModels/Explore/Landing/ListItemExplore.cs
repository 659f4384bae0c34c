using System.Windows.Input;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;

namespace LorvoVio.ViewModel.ViewModels.Explore.Landing
{
    /// <summary>
    /// One feed's tile: its image, and the command that opens the feed with it.
    /// </summary>
    public class ListItemExplore
    {
        public string ImageURL => CommandParameter.ImgUrl;

        public ICommand Command { get; }

        public ExploreItem CommandParameter { get; }

        public ListItemExplore(ExploreItem exploreItem, ICommand command)
        {
            CommandParameter = exploreItem;
            Command = command;
        }
    }
}
