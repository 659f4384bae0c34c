/*
 * Declares the Messages tab page, a compiled-XAML page bound to MessagesViewModel that MvvmCross
 * shows as a tab with the tab_messages icon, not wrapped in a navigation page.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Converters;
using LorvoVio.ViewModel.ViewModels.Messages;

using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentationAttribute(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = @"tab_messages")]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class MessagesPage : MvxContentPage<MessagesViewModel>
    {
        public MessagesPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
