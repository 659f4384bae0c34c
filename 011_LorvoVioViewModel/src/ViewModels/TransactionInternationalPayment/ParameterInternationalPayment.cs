using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment
{
    /// <summary>
    /// Carries the transfer through the payment screens. TypeOfRecipient tells which of Recipient
    /// or RecipientNew was last set; the other is not cleared.
    /// </summary>
    public class ParameterInternationalPayment
    {
        public RecipientType TypeOfRecipient { get; private set; }
        public Recipient Recipient { get; private set; }
        public ParameterBeneficiaryNew RecipientNew { get; private set; }

        internal ParameterInternationalPayment(Model.InternationalTransfer.InternationalTransfer internationalTransfer)
        {
            InternationalTransfer = internationalTransfer;

            // Set as a default
            TypeOfRecipient = RecipientType.None;
        }

        public void SetSelectedRecipient(Recipient recipient)
        {
            TypeOfRecipient = RecipientType.Selected;
            Recipient = recipient;
        }

        public void SetParameterRecipientNew(ParameterBeneficiaryNew parameterInternationalPaymentBeneficiary)
        {
            TypeOfRecipient = RecipientType.New;
            RecipientNew = parameterInternationalPaymentBeneficiary;
        }

        internal Model.InternationalTransfer.InternationalTransfer InternationalTransfer { get; private set; }

        /// <summary>
        /// The bank's rate for the chosen account and currency, with any rate negotiated against
        /// it: the form loads it, and the negotiated rate screen shows and completes it.
        /// </summary>
        internal NegotiatedRateDetail NegotiatedRateDetail { get; set; }
    }
}
