using System.Diagnostics.CodeAnalysis;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;

namespace LorvoVio.View.Views.Accounts
{
    /// <summary>
    /// Credit card summary page
    /// </summary>
    [PresentationStyle("SecondaryNavigationBarDarkMasala")]
    public partial class CreditCardSummaryPage : MvxContentPage<CreditCardSummaryViewModel>
    {
        /// <summary>
        /// Initalizes a new instance of the <see cref="CreditCardSummaryPage"/> class.
        /// </summary>
        public CreditCardSummaryPage()
        {
            // Builds the XAML tree, so the TabControl, the header and every binding exist only
            // after this call; no control lookups or handler wiring should be placed before it.
            InitializeComponent();
        }

        /// <summary>
        /// Event that listens for any item tapped for credit card accounts
        /// </summary>
        /// <param name="sender">sender date</param>
        /// <param name="e">event</param>
        private void CreditCardAccountsOnItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Passes the tapped row's bound item, not the cell, to the view model command, so the
            // command parameter is whatever object the list's ItemsSource holds.
            ViewModel.ListItemCreditCardsCommand.Execute(e.Item);
        }
    }
}
