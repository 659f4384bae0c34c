using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;
using ResourcesSharedViewModelsNewRecipient = LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.ResourcesSharedViewModelsNewRecipient;

namespace LorvoVio.ViewModel.Shared.ContentView.BranchLookup
{
    /// <summary>
    /// The city, bank and branch choices of a recipient form (ContentViewBranchLookup). Only the
    /// choices the mode asks for exist; the others stay null and are hidden. Each choice holds a
    /// ListItem whose Tag is what was chosen, and changing one clears the choices after it.
    /// </summary>
    public class BranchLookupViewModel : MvxNotifyPropertyChanged
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly Bank _bank = new Bank();

        public BranchLookupMode BranchLookupMode { get; }

        /// <summary>
        /// Only in CityBankAndBranch mode; its Tag is the city's name.
        /// </summary>
        public FormField SelectedCity { get; }

        /// <summary>
        /// In BankAndBranch and CityBankAndBranch modes; its Tag is the bank's BankList entry.
        /// </summary>
        public FormField SelectedBank { get; }

        /// <summary>
        /// Always present; its Tag is the BankBranch.
        /// </summary>
        public FormField SelectedBankBranch { get; }

        /// <summary>
        /// The instant payment limit and charges the bank list came with; null until a bank is
        /// chosen.
        /// </summary>
        public InstantPaymentDetails InstantPaymentDetails { get; private set; }

        public ICommand SelectCityCommand { get; }
        public ICommand SelectBankCommand { get; }
        public ICommand SelectBranchCommand { get; }

        public BranchLookupViewModel(IMvxNavigationService navigationService, Form form, BranchLookupMode branchLookupMode)
        {
            _navigationService = navigationService;
            BranchLookupMode = branchLookupMode;

            if (branchLookupMode == BranchLookupMode.CityBankAndBranch)
            {
                SelectedCity = new FormField();
                SelectedCity.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
                form.AddField(SelectedCity);
                SelectCityCommand = new CommandSelect(SelectCityAsync);
            }

            if (branchLookupMode == BranchLookupMode.BankAndBranch || branchLookupMode == BranchLookupMode.CityBankAndBranch)
            {
                SelectedBank = new FormField();
                SelectedBank.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.DomesticTransferSelectedBankValidationRequired));
                form.AddField(SelectedBank);
                SelectBankCommand = new CommandSelect(SelectBankAsync);
            }

            SelectedBankBranch = new FormField(ResourcesSharedViewModelsNewRecipient.BranchCodeLabel, null);
            SelectedBankBranch.AddValidation(new FormFieldValidationRequired(ResourcesSharedViewModelsNewRecipient.DomesticTransferSelectedBranchValidationRequired));
            form.AddField(SelectedBankBranch);
            SelectBranchCommand = new CommandSelect(SelectBranchAsync);
        }

        private string City => (SelectedCity?.Value as ListItem)?.Tag as string;

        private string BankName => ((SelectedBank?.Value as ListItem)?.Tag as BankList)?.BankName;

        /// <summary>
        /// The cities come from the branches the bank knows in the customer's country.
        /// </summary>
        private async Task SelectCityAsync()
        {
            var branches = await _bank.ListForSwiftCode(country: StateModel.CountryCustomisation.ISOCountryCode);
            var cities = branches.Select(branch => branch.City).Where(city => !string.IsNullOrWhiteSpace(city)).Distinct().OrderBy(city => city);

            if (await SelectAsync(SelectedCity, cities.Select(city => new ListItem(city, city))))
            {
                ClearBank();
            }
        }

        private async Task SelectBankAsync()
        {
            var banks = await _bank.ListInCity(City);

            if (await SelectAsync(SelectedBank, banks.BankList.Select(bank => new ListItem(bank.BankName, bank, bank.BankCode))))
            {
                InstantPaymentDetails = new InstantPaymentDetails(banks.InstantPaymentTransactionLimit, banks.InstantPaymentTransactionCharges);
                SelectedBankBranch.Value = null;
            }
        }

        /// <summary>
        /// In Branch mode the branches are this bank's own; otherwise those of the chosen bank
        /// (in the chosen city, if any).
        /// </summary>
        private async Task SelectBranchAsync()
        {
            var branches = BranchLookupMode == BranchLookupMode.Branch
                ? await _bank.ListOnUsBranches()
                : await _bank.ListForBankInCity(City, BankName);

            await SelectAsync(SelectedBankBranch, branches.Select(branch => new ListItem(branch.Name + " (" + branch.Code + ")", branch, branch.BankName)));
        }

        private void ClearBank()
        {
            if (SelectedBank != null)
            {
                SelectedBank.Value = null;
            }

            InstantPaymentDetails = null;
            SelectedBankBranch.Value = null;
        }

        /// <summary>
        /// Shows the items in the item selector and stores the chosen one; false when the
        /// selector was dismissed or the choice did not change.
        /// </summary>
        private async Task<bool> SelectAsync(FormField field, IEnumerable<ListItem> items)
        {
            var parameter = new ParameterSharedItemSelector { Items = items.ToList(), AllowSearch = true };
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameter);
            if (result == null || Equals((field.Value as ListItem)?.Tag, result.Tag))
            {
                return false;
            }

            field.Value = result;
            return true;
        }

        /// <summary>
        /// Runs one of the choices; a failing list load is reported by the command base.
        /// </summary>
        private class CommandSelect : CommandBaseAsynchronous
        {
            private readonly System.Func<Task> _select;

            public CommandSelect(System.Func<Task> select) : base("")
            {
                _select = select;
            }

            public override Task ExecuteImplementationAsync(object parameter) => _select();
        }
    }
}
