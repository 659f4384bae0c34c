/*
 * Backs the debit card detail screen. MvvmCross calls Prepare with the navigation parameter.
 * Prepare stores the parameter, checks whether the card carries a fraud reason, looks up a contact
 * number in that case, and builds the menu from the card status. Each menu entry carries its own
 * command, and the single DebitCardActionSelectedCommand runs whichever entry is tapped, passing
 * Parameter along.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model.ContactUs;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    using Resources = LorvoVio.ViewModel.ViewModels.DebitCard.Resources;

    public class DebitCardViewModel : MvxViewModel<ParameterDebitCard>
    {
        /// <summary>
        /// Prepare sets this before GetMenuItems runs, and GetMenuItems reads it to leave out the
        /// activate option.
        /// </summary>
        private bool _isFraudReason;

        public ParameterDebitCard Parameter { get; set; }

        public List<DebitCardNavigationItem> MenuItems { get; set; }

        public ContactDetail ContactDetail { get; set; }

        public string AdditionalInfo { get; set; }

        public ICommand DebitCardActionSelectedCommand { get; }

        public DebitCardViewModel() => DebitCardActionSelectedCommand = new CommandDebitCardActionSelected(this);

        public override void Prepare(ParameterDebitCard parameter)
        {
            Parameter = parameter;
            _isFraudReason = parameter.DebitCard.IsFraudReason();
            if (_isFraudReason)
            {
                var contactList = new ContactList();
                // When the International lookup returns null, the General number is used instead.
                ContactDetail = contactList.GetContactDetailsFor("International", "number") ?? contactList.GetContactDetailsFor("General", "number");
            }

            // This must run after Parameter and _isFraudReason are set, since GetMenuItems reads
            // both.
            MenuItems = GetMenuItems();
            if (parameter.DebitCardStatus == CardStatus.Cancelled)
                AdditionalInfo = Resources.CancelledCardAdditionalInfo;
        }

        /// <summary>
        /// Active cards get freeze, stop/replace, reset PIN and manage limits. Inactive cards get
        /// activate (only when there is no fraud reason) and stop/replace. Any other status, such
        /// as Cancelled, yields an empty list.
        /// </summary>
        private List<DebitCardNavigationItem> GetMenuItems()
        {
            var menuItems = new List<DebitCardNavigationItem>();
            switch (Parameter.DebitCardStatus)
            {
                case CardStatus.Active:
                    menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.Freeze, Resources.FreezeCardMenuItem, new CommandInitFreezeDebitCard()));
                    menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.Replace, Resources.StopReplaceCardMenuItem, new CommandInitStopReplaceCard()));
                    menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.ResetPin, Resources.ResetPinMenuItem, new CommandResetPin()));
                    menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.CardLimit, Resources.ManageCardLimitMenuItem, new CommandShowManageLimits()));
                    break;
                case CardStatus.Inactive:
                    if (!_isFraudReason)
                        menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.Activate, Resources.ActivateCardMenuItem, new CommandActivateCard()));
                    menuItems.Add(new DebitCardNavigationItem(DebitCardOperation.Replace, Resources.StopReplaceCardMenuItem, new CommandInitStopReplaceCard()));
                    break;
            }
            return menuItems;
        }
    }
}
