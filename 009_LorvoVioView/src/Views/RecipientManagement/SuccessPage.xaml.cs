using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.Success;

namespace LorvoVio.View.Views.RecipientManagement
{
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        /// <summary>
        /// Everything apart from the XAML comes from TransactionSuccessPage, typed to this
        /// SuccessViewModel.
        /// </summary>
        public SuccessPage()
        {
            InitializeComponent();
        }
    }
}
