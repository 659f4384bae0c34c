/*
 * Wraps a PesaLink mobile-number lookup, turning the gateway response into a
 * PesalinkCellPhoneValidation holding the recipient's name and the banks listed for that number.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using System.Linq;

namespace LorvoVio.Model.Pesalink
{
    public class RecipientWithMobileNumber
    {
        public string RecipientName { get; private set; }

        public PesalinkCellPhoneValidation CellPhoneValidation { get; private set; }

        /// <summary>
        /// The name goes onto CellPhoneValidation; RecipientName on this class is not set here.
        /// </summary>
        internal void PopulateFromResponse(PesalinkMobileNumberVerifyResponse response)
        {
            this.CellPhoneValidation = new PesalinkCellPhoneValidation
            {
                RecipientName = response.BenNam,
                RecipientBanks = response.BnkLst?.Select(x =>
                {
                    var bank = new PesalinkBank();
                    bank.PopulateFromResponse(x);
                    return bank;
                }).ToListNullSafe()
            };
        }
    }
}
