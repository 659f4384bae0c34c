/*
 * Shows the outcome of a card action. Prepare keeps the ParameterDebitCard, whose ResultMessage
 * the action's command filled, and chooses a header from the menu item the customer picked.
 * CommandDone receives this view model for leaving the screen.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Tells the customer that the card action is done, with the bank's message; Done returns to
    /// the screen the card was chosen on.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<ParameterDebitCard>
    {
        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandDone(this, navigationService);
        }

        public ParameterDebitCard ParameterDebitCard { get; private set; }

        public string SuccessHeaderTitle { get; private set; }

        /// <summary>
        /// Read through the parameter at bind time; it is null before Prepare.
        /// </summary>
        public string ResultMessage => ParameterDebitCard?.ResultMessage;

        public ICommand DoneCommand { get; }

        public override void Prepare(ParameterDebitCard parameter)
        {
            ParameterDebitCard = parameter;
            // With no menu item, or an id that has no case here, SuccessHeaderTitle stays null. It
            // is set in Prepare, before the view is shown, so raising no change notification is
            // enough.
            switch (parameter.DebitCardMenuItem?.Id)
            {
                case DebitCardOperation.Freeze:
                    SuccessHeaderTitle = Resources.FreezeSuccessHeader;
                    break;
                case DebitCardOperation.Replace:
                    SuccessHeaderTitle = Resources.ReplaceSuccessHeader;
                    break;
                case DebitCardOperation.ResetPin:
                    SuccessHeaderTitle = Resources.ResetPinSuccessHeader;
                    break;
                case DebitCardOperation.CardLimit:
                    SuccessHeaderTitle = Resources.CardLimitSuccessHeader;
                    break;
                case DebitCardOperation.Activate:
                    SuccessHeaderTitle = Resources.ActivateSuccessHeader;
                    break;
            }
        }
    }
}
