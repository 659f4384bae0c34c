/*
 * Sets up a subclass of the transaction-details list that points the inherited StackLayout at this
 * view's ItemsStackLayout and gives it a selector built from two XAML item templates.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.PurposeAccount.CreateGoalOverview
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurposeAccountSummary : Presentation.ListTransactionDetails.ListTransactionDetails
    {
        public PurposeAccountSummary()
        {
            InitializeComponent();
            // This must run before the selector is attached below, because that call targets
            // StackLayout.
            StackLayout = ItemsStackLayout;
            // If a key is missing, the "as" cast gives null and null reaches the selector.
            var itemTemplate1 = Resources["Item1"] as DataTemplate;
            var itemTemplate2 = Resources["Item2"] as DataTemplate;
            IsWrappedInSeparatorEnabled = false;
            BindableLayout.SetItemTemplateSelector(StackLayout, new DataTemplateSelectorForListItemPurposeAccount(itemTemplate1, itemTemplate2));
        }

    }
}
