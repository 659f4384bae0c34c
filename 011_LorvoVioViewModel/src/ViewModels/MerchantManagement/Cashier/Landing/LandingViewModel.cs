/*
 * Prepare shows the merchant that was passed in straight away. Each ViewAppearing reloads the
 * merchant and calls Show again, so coming back from the create, detail or success screens
 * replaces the groups. Show keeps the merchant for the create command and rebuilds Cashiers from
 * the response's cashier list. Selecting a cashier passes its ListItemCashier on to the detail
 * screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Create;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Detail;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing
{
    /// <summary>
    /// The merchant's cashiers grouped by status (active, inactive, blocked), each numbered in its
    /// group; a cashier opens its details, and a new cashier can be created. The list is loaded
    /// again each time the screen comes back.
    /// </summary>
    public class LandingViewModel : MvxViewModel<Merchant>
    {
        private readonly IMvxNavigationService _navigationService;
        private Merchant _merchant;
        private List<CashierGroup> _cashiers;

        public List<CashierGroup> Cashiers
        {
            get => _cashiers;
            private set => SetProperty(ref _cashiers, value);
        }

        public ICommand CreateNewCashierCommand { get; }
        public ICommand CashierSelectedCommand { get; }

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            // Reads _merchant when run, so it passes the merchant that Show stored most recently.
            CreateNewCashierCommand = new CommandNavigate(() => _navigationService.Navigate<CreateViewModel, Merchant>(_merchant));
            // A parameter that is not a ListItemCashier navigates nowhere and completes at once.
            CashierSelectedCommand = new CommandNavigate(parameter => parameter is ListItemCashier cashier
                ? _navigationService.Navigate<CashierDetailViewModel, ListItemCashier>(cashier)
                : System.Threading.Tasks.Task.CompletedTask);
        }

        public override void Prepare(Merchant merchant)
        {
            Show(merchant);
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            // ViewAppearing is async void, so the reload finishes after the framework's call has
            // returned. Show then replaces Cashiers with the fresh groups.
            await new OperationLoad(async () => Show(await Merchant.LoadAsync())).ExecuteAsync();
        }

        private void Show(Merchant merchant)
        {
            _merchant = merchant;
            // A null cashier list is treated as empty, which yields no groups.
            var cashiers = merchant.Response.CashierList ?? new Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement.CashierDetail[0];
            // Groups come in the fixed order active, inactive, blocked. A cashier whose status
            // parses to None lands in no group, and numbering restarts at 1 in each group. Empty
            // groups are dropped. For example, statuses ACTIVE, BLOCKED, ACTIVE give Active with 1
            // and 2, then Blocked with 1.
            Cashiers = new[]
                {
                    (CashierStatus.ACTIVE, Resources.CashierGroupActive),
                    (CashierStatus.INACTIVE, Resources.CashierGroupInactive),
                    (CashierStatus.BLOCKED, Resources.CashierGroupBlocked)
                }
                .Select(group => new CashierGroup(group.Item2, cashiers
                    .Where(cashier => ListItemCashier.Parse(cashier.Status) == group.Item1)
                    .Select((cashier, index) => new ListItemCashier(index + 1, cashier))))
                .Where(group => group.Count > 0)
                .ToList();
        }
    }
}
