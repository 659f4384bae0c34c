using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CASASummary;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    /// <summary>
    /// A current or savings account's summary: its balances above the details, transactions,
    /// statements and cards tabs.
    /// </summary>
    [PresentationStyle("SecondaryNavigationBarDarkMasala")]
    public partial class CASASummaryPage : MvxContentPage<CASASummaryViewModel>
    {
        public CASASummaryPage()
        {
            InitializeComponent();
        }
    }
}
