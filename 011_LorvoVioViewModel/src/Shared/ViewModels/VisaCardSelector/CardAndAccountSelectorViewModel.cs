using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector
{
    /// <summary>
    /// Lists the accounts it is given, ungrouped, and closes with the one tapped, or with null
    /// when closed without a choice.
    /// </summary>
    public class CardAndAccountSelectorViewModel : MvxViewModel<ParameterCardAndAccountSelector, ListItemAccount>
    {
        public CardAndAccountSelectorViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(this, navigationService);
            AccountSelectedCommand = new CommandItemSelected<ListItemAccount>(this, navigationService);
        }

        public string SelectedAccountTitle { get; private set; }

        public List<ListItemAccount> Items { get; private set; }

        /// <summary>
        /// The accounts are not grouped, so the page shows its back arrow.
        /// </summary>
        public bool IsGrouped => false;

        /// <summary>
        /// The list is known from the start, so an empty one says that there are no cards.
        /// </summary>
        public bool IsEmptyAccount => false;

        public ICommand CloseCommand { get; }

        public ICommand AccountSelectedCommand { get; }

        public override void Prepare(ParameterCardAndAccountSelector parameter)
        {
            SelectedAccountTitle = parameter.Title;
            Items = parameter.Accounts;
        }
    }
}
