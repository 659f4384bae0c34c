/*
 * Carries the bank list into the GhIPSS beneficiary screen and the entered name, account number
 * and bank back out; CommandContinue fills these and passes this object to the continue command
 * given to the base.
 */
using LorvoVio.Presentation.Executables;
using System.Collections.Generic;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment
{
    public class ParameterNewRecipientGhIPSSInstantPayment : ParameterNewRecipientBase
    {
        public string AccountNumber { get; set; }
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public string Name { get; set; }
        internal List<BankBranch> BankList { get; }
        public ParameterNewRecipientGhIPSSInstantPayment(List<BankBranch> bankList, ContainingFlow containingFlow, CommandBase continueCommand) : base(containingFlow, continueCommand)
        {
            BankList = bankList;
        }
    }
}
