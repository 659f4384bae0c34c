/*
 * Code-behind for an MvvmCross Forms page typed to DebitCardListViewModel; its layout comes from
 * the paired XAML, which the constructor loads.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.DebitCard
{
    [PresentationStyle(Model.Enums.PresentationStyle.PrimaryNavigationBar)]
    public partial class DebitCardListPage : MvxContentPage<DebitCardListViewModel>
    {
        public DebitCardListPage()
        {
            InitializeComponent();
        }
    }
}
