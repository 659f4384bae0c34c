using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    /// <summary>
    /// Carries a new airtime or mobile wallet recipient: the providers to choose from, and what
    /// the capture screen collected (provider, mobile number as the reference, name).
    /// </summary>
    public class ParameterNewRecipientBuyAirtime : ParameterNewRecipientBase
    {
        public IReadOnlyList<Payee> ServiceProviders { get; }

        /// <summary>
        /// Offered when the customer buys for their own number.
        /// </summary>
        public string OwnMobileNumber { get; }

        public string Name { get; set; }
        public Payee Payee { get; set; }
        public string Reference { get; set; }

        /// <summary>
        /// The payment the recipient is captured for; null when a recipient is only being added.
        /// </summary>
        public Model.Payment.Payment Payment { get; set; }

        public ParameterNewRecipientBuyAirtime(IReadOnlyList<Payee> serviceProviders, string ownMobileNumber, ContainingFlow containingFlow, CommandBase continueCommand)
            : base(containingFlow, continueCommand)
        {
            ServiceProviders = serviceProviders;
            OwnMobileNumber = ownMobileNumber;
        }
    }
}
