/*
 * Pairs a recipient's name with the banks a phone validation returned.
 */
using System.Collections.Generic;

namespace LorvoVio.Model.Pesalink
{
    public class PesalinkCellPhoneValidation
    {
        public string RecipientName { get; set; }
        public List<PesalinkBank> RecipientBanks { get; set; }
    }
}
