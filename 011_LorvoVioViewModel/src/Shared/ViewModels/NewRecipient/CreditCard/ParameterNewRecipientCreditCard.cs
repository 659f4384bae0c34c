/*
 * Holds the card name and card number for a new credit-card recipient, on top of the flow and
 * continue command kept by the base parameters.
 */
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard
{
    public class ParameterNewRecipientCreditCard : ParameterNewRecipientBase
    {
        public string CardName { get; set; }
        public string CardNumber { get; set; }

        /// <summary>
        /// Only forwards both arguments to the base constructor; CardName and CardNumber stay null
        /// until a caller sets them.
        /// </summary>
        public ParameterNewRecipientCreditCard(ContainingFlow containingFlow, CommandBase continueCommand) : base(containingFlow, continueCommand) { }
    }
}
