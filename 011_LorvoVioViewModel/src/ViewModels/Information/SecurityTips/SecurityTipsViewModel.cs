using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.SecurityTips
{
    /// <summary>
    /// The bank's security tips, in the app's language: a heading and the tips.
    /// </summary>
    [MenuNavigation("SECURITY_TIPS")]
    public class SecurityTipsViewModel : MvxViewModel
    {
        public SecurityTipsViewModel()
        {
            var securityTips = StateModel.Application.GetSecurityTips();
            SecurityTipsTitleText = securityTips.Title;
            SecurityTipsText = securityTips.Tips;
        }

        public string SecurityTipsTitleText { get; }

        public string SecurityTipsText { get; }
    }
}
