using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector
{
    /// <summary>
    /// Lists the debit cards of the account it is given and closes with the one tapped; the back
    /// arrow and Close return without one (null).
    /// </summary>
    public class DebitCardSelectorViewModel : MvxViewModel<ListItemAccount, ListItemDebitCard>
    {
        private List<ListItemDebitCard> _items;

        public DebitCardSelectorViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(this, navigationService);
            SetCardAndAccountCommand = CloseCommand;
            AccountSelectedCommand = new CommandItemSelected<ListItemDebitCard>(this, navigationService);
        }

        public ListItemAccount Account { get; private set; }

        public string SelectedAccountTitle => Account?.Description;

        /// <summary>
        /// The account's cards; null until they are loaded.
        /// </summary>
        public List<ListItemDebitCard> Items
        {
            get => _items;
            private set
            {
                if (SetProperty(ref _items, value))
                {
                    RaisePropertyChanged(nameof(IsEmptyAccount));
                }
            }
        }

        /// <summary>
        /// True while the account's cards are not loaded, so that no empty list is reported yet.
        /// </summary>
        public bool IsEmptyAccount => Items == null;

        public ICommand SetCardAndAccountCommand { get; }

        public ICommand CloseCommand { get; }

        public ICommand AccountSelectedCommand { get; }

        public override void Prepare(ListItemAccount parameter)
        {
            Account = parameter;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationLoadDebitCards((AccountTransactional)Account.Account, cards => Items = cards) { ShowActivityIndicator = true }.ExecuteAsync();
        }
    }
}
