using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts
{
    [MvxTabbedPagePresentation(TabbedPosition.Tab, NoHistory = true, WrapInNavigationPage = false, Icon = "tab_accounts")]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {  
        /// <summary>
        /// Builds the header shown above the content; each call returns a new template, so every
        /// use gets its own layout instance.
        /// </summary>
        private DataTemplate CreateHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Padding = new Thickness(0, 30, 0, 0) };
                // Resource lookups cast directly and throw if the key is missing from application
                // resources.
                layout.Style = (Style)Application.Current.Resources["PrimaryLayout"];
                var header = new Label { HorizontalOptions = LayoutOptions.Center };
                header.Style = (Style)Application.Current.Resources["TextDarkestTextDarkerDark14StartTextAlignmentLabel"];
                // Binds by path name only, so the label reads Header from whatever BindingContext
                // the template instance receives, not necessarily this page's ViewModel.
                header.SetBinding(Label.TextProperty, nameof(this.ViewModel.Header)); 
                layout.Children.Add(header);
                return layout;
            });
        }
    }
}
