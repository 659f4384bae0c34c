/*
 * Keeps the payment notification list in step with the gateway. Prepare shows the merchant passed
 * in, and each ViewAppearing and each change made through ContactCommand reloads it through
 * OperationLoad. The edit flag lives only in this view model and is applied again to every freshly
 * built list, so a reload keeps edit mode and recomputes which items can be deleted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.NewMobileNumber;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.Landing
{
    /// <summary>
    /// The numbers that get a message for each payment the merchant receives. Each can be turned
    /// on or off; editing the list lets numbers other than the merchant's own be removed, and
    /// another number can be added when not editing.
    /// </summary>
    public class LandingViewModel : MvxViewModel<Merchant>
    {
        private readonly IMvxNavigationService _navigationService;
        private bool _isEditing;
        /// <summary>
        /// Null when the gateway response has no notification list.
        /// </summary>
        private List<ListItemContact> _contacts;
        private string _toolbarTitle;
        private bool _shouldAddMobileNumber;

        public List<ListItemContact> Contacts
        {
            get => _contacts;
            private set => SetProperty(ref _contacts, value);
        }

        public string ToolbarTitle
        {
            get => _toolbarTitle;
            private set => SetProperty(ref _toolbarTitle, value);
        }

        public bool ShouldAddMobileNumber
        {
            get => _shouldAddMobileNumber;
            private set => SetProperty(ref _shouldAddMobileNumber, value);
        }

        public ICommand EditCommand { get; }
        public ICommand AddAnotherNumberCommand { get; }
        public ICommand ContactCommand { get; }

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            EditCommand = new CommandNavigate(() =>
            {
                // Toggles edit mode; the lambda returns a completed task because the command takes
                // an asynchronous action.
                SetEditing(!_isEditing);
                return System.Threading.Tasks.Task.CompletedTask;
            });
            // Coming back from the new-number screen raises ViewAppearing, which reloads the list
            // with the added number.
            AddAnotherNumberCommand = new CommandNavigate(() => _navigationService.Navigate<NewMobileNumberViewModel>());
            // One command is shared by every item, and each item passes itself as the parameter.
            ContactCommand = new CommandChangeNotification(this);
        }

        public override void Prepare(Merchant merchant)
        {
            Show(merchant);
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            await ReloadAsync();
        }

        internal System.Threading.Tasks.Task ReloadAsync()
        {
            // Loads the merchant again instead of reusing the one from Prepare, so the list
            // reflects changes just sent.
            return new OperationLoad(async () => Show(await Merchant.LoadAsync())).ExecuteAsync();
        }

        private void Show(Merchant merchant)
        {
            // A number equal to the merchant's own mobile number is flagged, so it can never be
            // marked deletable.
            Contacts = merchant.Response.NotificationList?
                .Select(number => new ListItemContact(number, number.MobileNumber == merchant.Response.MobileNumber, ContactCommand))
                .ToList();
            // New items start with CanDeleteNumber false, so the current mode must be applied
            // again.
            SetEditing(_isEditing);
        }

        private void SetEditing(bool isEditing)
        {
            _isEditing = isEditing;
            foreach (var contact in Contacts ?? Enumerable.Empty<ListItemContact>())
            {
                // Example: while editing, the merchant's own number stays false and every other
                // number becomes true; when not editing, all are false.
                contact.CanDeleteNumber = isEditing && !contact.IsMerchantNumber;
            }

            ToolbarTitle = isEditing ? Resources.NotificationsDoneText : Resources.NotificationsEditText;
            // The add button is hidden while editing, while the toolbar shows its done text.
            ShouldAddMobileNumber = !isEditing;
        }
    }
}
