/*
 * Code-behind for a transaction list that builds on ListTransactionDetails and picks each row's
 * template from two XAML resources.
 */
using LorvoVio.Presentation.ListTransactionDetails;
using Xamarin.Forms;
namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    public partial class PurposeAccountTransactionList : ListTransactionDetails
    {
        public PurposeAccountTransactionList()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates ItemsStackLayout.
            StackLayout = ItemsStackLayout;
            var defaultTemplate = this.Resources["SelfTransactionDataTemplate"] as DataTemplate;
            var defaultTemplateForAccount = this.Resources["DefaultTransactionDataTemplate"] as DataTemplate;
            IsWrappedInSeparatorEnabled = false;
            // The selector gets the DefaultTransaction template first and the SelfTransaction
            // template second.
            BindableLayout.SetItemTemplateSelector(StackLayout, new DataTemplateSelectorForListItemPurposeAccount(defaultTemplateForAccount, defaultTemplate));
        }
    }
}
