using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.ViewModels.Explore.Detail
{
    /// <summary>
    /// One feed of the explore tab, its HTML shown whole; closing it returns to the tab.
    /// </summary>
    public class ExploreItemDetailViewModel : MvxViewModel<ExploreItem>
    {
        public HtmlWebViewSource HtmlWebViewSource { get; private set; }

        public ICommand CloseCommand { get; }

        public ExploreItemDetailViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(this, navigationService);
        }

        public override void Prepare(ExploreItem parameter)
        {
            HtmlWebViewSource = new HtmlWebViewSource { Html = parameter.HtmlFeed };
        }
    }
}
