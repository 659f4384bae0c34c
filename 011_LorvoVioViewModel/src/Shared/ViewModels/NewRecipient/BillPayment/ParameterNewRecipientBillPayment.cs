/*
 * Navigation state carried through the new bill payment biller flow. It holds the own mobile
 * number and the payee list given at creation, plus the selected payee, the chosen validation
 * strategy and the verified beneficiary name, which later screens fill in.
 */
using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class ParameterNewRecipientBillPayment : ParameterNewRecipientBase
    {
        internal string OwnMobileNumber { get; set; }

        internal List<object> Payees { get; set; }

        internal Payee Payee { get; set; }

        internal string Name { get; set; }

        internal BillPaymentValidation BillPaymentBase { get; set; }

        internal string BeneficiaryName { get; set; }

        internal ParameterNewRecipientBillPayment(string ownMobileNumber, List<object> payees, ContainingFlow containingFlow, CommandBase continueCommand) : base(containingFlow, continueCommand)
        {
            OwnMobileNumber = ownMobileNumber;
            Payees = payees;
        }
    }
}
