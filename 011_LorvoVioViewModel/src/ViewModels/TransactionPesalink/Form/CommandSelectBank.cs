using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    /// <summary>
    /// Lets the customer pick the recipient's bank: for a mobile number one of the banks its
    /// accounts are at, for an account number any bank on PesaLink.
    /// </summary>
    internal class CommandSelectBank : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectBank(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var banks = _viewModel.Parameter.Model.RecipientBanks;
            if (banks == null || banks.Count == 0)
            {
                return;
            }

            var items = banks.Select(bank => new ListItem(bank.BankName, bank)).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });
            if (result != null)
            {
                _viewModel.Bank.Value = result;
            }
        }
    }
}
