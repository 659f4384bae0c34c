/*
 * Shows the full list of purpose accounts. Each time the page appears it writes the session label,
 * has the view model load the accounts behind a HUD, and then fills the collection view, the count
 * and the singular or plural labels. A Pay Now tap finds the tapped item's position in the view
 * model's rows, stores it as the selected index and then navigates. The visibility and scroll
 * handlers work together to rebind the list once it is scrolled back to the top.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.Models.PurposeAccount;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Controls.Styles;
using LorvoVio.View.Resources;
using LorvoVio.View.Utilities;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using Newtonsoft.Json;
using MvvmCross.Forms.Views;
using LorvoVio.Model.Models.ReferenceData;
using LorvoVio.View.Resources.Strings;
using static Obsato.Xamarin.Forms.View.Controls.TemplateResources.LabeledBankingData;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    /// <summary>
    /// <para>File Name:  PurposeAccountListPage.xaml.cs</para>
    /// <para>Description:  A view with a complete list of existing Purpose accounts without pagination</para>
    /// </summary>
    [PresentationStyle(PresentationStyle.TertiaryNavigationBar)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        public PurposeAccountListPage()
        {
            InitializeComponent();
            TemplateStyles.SetUpApplicationViewStyling(this);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // A null or empty session gives just " - ", while "Main" gives "Main - ".
            loggedInSessionNameLabel.Text = $"{(string.IsNullOrEmpty(GlobalSetting.LoggedInSession) ? "": GlobalSetting.LoggedInSession)} - ";
            await LoadPurposeAccountList(true);
        }

        /// <summary>
        /// This method gets from the server a list of pocket details
        /// </summary>
        private async Task LoadPurposeAccountList(bool showPopup)
        {
            // Exceptions from loading or from filling the screen both go to the generic error
            // display. The finally block closes the HUD only when it was shown, so it never stays
            // open after a failure.
            try
            {
                if (showPopup)
                    HUD.Show();

                await ViewModel.LoadPurposeAccountList();


                // This runs only after the load completes, because it reads the view model's rows
                // and response.
                UpdatePurposeAccountList();

            }
            catch (Exception ex)
            {
                ErrorHandling.ShowGenericError(ex);
            }
            finally
            {
                if (showPopup)
                    HUD.Close();
            }
        }
       
        /// <summary>
        /// Updates the screen's pocket details
        /// </summary> 
        private void UpdatePurposeAccountList()
        {

            noOfItemsLabel.Text = Strings.PurposeAccountItemNoListLabel;
            // ToList binds a separate list built from the current rows.
            purposeAccountsCollectionView.ItemsSource = ViewModel.CurrentPurposeRows.ToList();
            
            // "N0" adds group separators and no decimals, so 1234 shows as "1,234" under en-US.
            accountsCountlabel.Text = ViewModel.PurposeAccountResponse.Count.ToString("N0", CultureInfo.CurrentCulture);

            // The label choice follows the response count, so 0 or 1 gives the singular labels and
            // 2 or more gives the plural ones.
            if (ViewModel.PurposeAccountResponse.Count > 1)
            {
                totalLabel.Text = AccountsStringValues.PurposeAccountAll;
                accountLabel.Text = AccountsStringValues.Accounts;
            }
            else
            {
                totalLabel.Text = AccountsStringValues.PurposeAccount;
                accountLabel.Text = AccountsStringValues.Account;
            }

            // Whether the list is empty is judged by the rows, not by the response count.
            if (ViewModel.CurrentPurposeRows.Any())
            {
                purposeAccountsCollectionView.IsVisible = true;
                emptyListLabel.IsVisible = false;
            }
            else
            {
                purposeAccountsCollectionView.IsVisible = false;
                emptyListLabel.IsVisible = true;
            }
        }
        void PayNow_Tapped(object sender, System.EventArgs e)
        {
            var buttonSender = (Obsato.Xamarin.Forms.View.Controls.TertiaryButton)sender;
            var selectedItem = (PurposeAccountData)buttonSender.BindingContext;

            // The selection is handed to the view model as an index into CurrentPurposeRows, set
            // before navigation.
            var itemIndex = ViewModel.CurrentPurposeRows.IndexOf(selectedItem);
            ViewModel.SelectedIndex = itemIndex;

            ViewModel.NavigateToSinglePurposePayment(this);
        }
        void OnVisibleItemsChanged(object sender, ItemVisibilityEventArgs e)
        {
            // The condition matches when three items are visible, for example first 4 and last 6.
            if (e.FirstVisibleItemIndex + 2 == e.LastVisibleItemIndex)
            {
                purposeAccountsCollectionView.Scrolled += Scrolled;
            }
        }
        void Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            if (e.VerticalOffset == 0)
            {
                // Clearing the source first makes the reassignment rebind the items. Unsubscribing
                // afterwards stops this from running on later scrolls to the top.
                purposeAccountsCollectionView.ItemsSource = null;
                purposeAccountsCollectionView.ItemsSource = ViewModel.CurrentPurposeRows;
                purposeAccountsCollectionView.Scrolled -= Scrolled;
            }
        }
    }
}
