/*
 * Login screen bound to LoginViewModel, presented in the detail area of a master-detail layout
 * with no navigation history, which adds a register toolbar button when the view model supplies a
 * register command.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Login;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using LoginResources = LorvoVio.View.Views.Login.Resources;

namespace LorvoVio.View.Views.Login
{
	[PresentationStyle("LoginNavigationBar")]
    [PresentationFeature(true)]
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, Position = MasterDetailPosition.Detail, NoHistory = true, Title = "")]
    public partial class LoginPage : MvxContentPage<LoginViewModel>
	{
		public LoginPage ()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Populates the toolbar.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // The base call runs first so that ViewModel reflects the new binding context before
            // its command is read.
            base.OnBindingContextChanged();

            // Without a register command, no toolbar item is added.
            if (ViewModel.RegisterCommand != null)
            {
                ToolbarItems.Add(new ToolbarItem
                {
                    Text = LoginResources.LoginRegisterCommandText,
                    Priority = 0,
                    Order = ToolbarItemOrder.Primary,
                    Command = ViewModel.RegisterCommand
                });
            }
        }
    }
}
