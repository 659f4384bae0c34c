/*
 * Builds the explore tiles once in Initialize from the explore items in the session's menu. All
 * tiles share one CommandExploreItemDetail, which opens the item each tile passes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Explore.Landing
{
    /// <summary>
    /// The landing's explore tab: the bank's feeds that come with its menu, one tile each, which
    /// opens the feed.
    /// </summary>
    public class ExploreViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private List<ListItemExplore> _exploreItems;

        public List<ListItemExplore> ExploreItems
        {
            get => _exploreItems;
            // SetProperty raises the change, so a view bound before Initialize finishes still
            // receives the list.
            private set => SetProperty(ref _exploreItems, value);
        }

        public ExploreViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            var command = new CommandExploreItemDetail(_navigationService);
            // A null ExploreItems becomes an empty list rather than null. The menu is read only
            // here, so later changes to it are not reflected.
            ExploreItems = (StateModel.Menu.ExploreItems ?? Enumerable.Empty<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu.ExploreItem>())
                .Select(item => new ListItemExplore(item, command))
                .ToList();
        }
    }
}
