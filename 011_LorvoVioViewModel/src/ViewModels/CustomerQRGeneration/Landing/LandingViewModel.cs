/*
 * Loads the customer's QR accounts each time the page appears, keeps the bank's banner text, and
 * splits the accounts into registered and unregistered groups. Selecting an account sends a
 * registered one to its saved codes and any other to the information page with the banner. That
 * banner comes from the latest load, so it is null until a load has finished.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Information;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.SavedQR;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using QRResources = LorvoVio.ViewModel.ViewModels.QRPayment.Resources;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing
{
    /// <summary>
    /// Paying with a QR code: the customer's accounts, those with a QR code first. An account
    /// with one opens its saved codes; one without tells what the code offers and then creates it.
    /// </summary>
    [MenuNavigation("CUSTOMER_QR")]
    public class LandingViewModel : MvxViewModel
    {
        private List<AccountGroup> _accounts;
        /// <summary>
        /// Replaced by each load and passed to the information page for accounts without a code.
        /// </summary>
        private string _bannerContent;

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            AccountSelectedCommand = new CommandNavigate(parameter =>
            {
                var account = parameter as ListItemAccount;
                // Anything other than an account, null included, does nothing.
                if (account == null)
                {
                    return Task.CompletedTask;
                }

                return account.IsQRRegistered
                    ? navigationService.Navigate<SavedQRViewModel, ListItemAccount>(account)
                    : navigationService.Navigate<InformationViewModel, ParameterQRGeneration>(new ParameterQRGeneration(account, _bannerContent));
            });
        }

        /// <summary>
        /// Resolved afresh on each access; the form page uses it too.
        /// </summary>
        public static IQRCodeGeneration Service => StateGatewayClient.DependencyContainer.Resolve<IQRCodeGeneration>();

        public List<AccountGroup> Accounts
        {
            get => _accounts;
            // Each load assigns a new list, so the change notification refreshes the whole page.
            private set => SetProperty(ref _accounts, value);
        }

        public ICommand AccountSelectedCommand { get; }

        /// <summary>
        /// The accounts are read each time the page shows, as a code created since changes them.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            // The method is async void, so the page does not wait for this load to finish.
            await new OperationLoad(async () =>
            {
                var response = (await Service.GetQRAccountsList()).Content;
                _bannerContent = response.BannerContent;
                // A missing list is read as empty, which leaves no groups. Only the flag "Y" marks
                // an account registered; any other value, null included, counts as not registered.
                var accounts = (response.ActQRList ?? new Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRCodeGeneration.QRAccountItemResponse[0]).Select(item => new ListItemAccount
                {
                    Description = item.Desc,
                    AccountNumber = item.QRAccountNumber,
                    BranchCode = item.QRBranchCode,
                    QRCode = item.QRCode,
                    IsQRRegistered = item.QRRegistrationFlag == "Y"
                }).ToList();
                // Registered accounts come first, and an empty group is dropped, so three
                // registered and no unregistered accounts give one group.
                Accounts = new[]
                {
                    new AccountGroup(QRResources.RegisteredAccountsTitle, accounts.Where(account => account.IsQRRegistered)),
                    new AccountGroup(QRResources.NotRegisteredAccountsTitle, accounts.Where(account => !account.IsQRRegistered))
                }.Where(group => group.Count > 0).ToList();
            }).ExecuteAsync();
        }
    }
}
