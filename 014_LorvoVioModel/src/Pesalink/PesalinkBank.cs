/*
 * Holds one bank's name, bank code and sort code, copied from a gateway PesaLink bank record by
 * code in the same assembly.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;

namespace LorvoVio.Model.Pesalink
{
    public class PesalinkBank
    {
        public string BankName { get; private set; }
        public string BankCode { get; private set; }
        public string SortCode { get; private set; }

        /// <summary>
        /// Copies all three fields without a null check, so a null response throws.
        /// </summary>
        internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink.PesalinkBank response)
        {
            BankName = response.BnkNam; 
            BankCode = response.BnkCde;
            SortCode = response.SortCde;
        }
    }
}
