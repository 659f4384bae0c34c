/*
 * Adds a close-goal toolbar entry to the goal details page once its binding context is set, but
 * only when the view model offers a close command and the account is neither pending closure nor
 * closed. iOS shows an icon that opens a confirmation action sheet, while Android shows an
 * overflow-menu item that runs the command directly.
 */
using System;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PurposeAccountResources = LorvoVio.View.Views.PurposeAccount.Resources;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class ExistingGoalDetailsPage : MvxContentPage<ExistingGoalDetailsViewModel>
    {
        public ExistingGoalDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Without a close command, or for an account already closing or closed, the page gets
            // no toolbar entry.
            if (ViewModel.GoalCloseActionCommand == null
                || ViewModel.AccountStatus == PurposeAccountStatusType.PendingClosure 
                || ViewModel.AccountStatus == PurposeAccountStatusType.Closed) 
                return;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    // The icon-only item has empty text; the command runs only if the selected
                    // sheet button matches the close title, so choosing Cancel or dismissing the
                    // sheet does nothing.
                    ToolbarItems.Add(new ToolbarItem("", "context_menu_icon",
                        async () =>
                        {
                            var action = await DisplayActionSheet("Select", "Cancel", null,
                                PurposeAccountResources.CloseGoalToolbarItemTitle);
                            if (action == PurposeAccountResources.CloseGoalToolbarItemTitle)
                                ViewModel.GoalCloseActionCommand?.Execute(null);
                        }, ToolbarItemOrder.Default, 0));
                    break;
                case Device.Android:
                    // Secondary order places this item in the overflow menu, and binding the
                    // command directly means no confirmation sheet.
                    ToolbarItems.Add(new ToolbarItem
                    {
                        Text = PurposeAccountResources.CloseGoalToolbarItemTitle,
                        Order = ToolbarItemOrder.Secondary,
                        Priority = 0,
                        Command = ViewModel.GoalCloseActionCommand
                    });
                    break;
            }
        }
    }
}
