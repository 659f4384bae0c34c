/*
 * One bank entry for a bank list, built from a bare name or from an instant-payments gateway item.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model
{
    public class BankList
    {
        public string BankName { get; private set; }
        public string BankCode { get; private set; }
        public bool InstantPaySupported { get; private set; }

        /// <summary>
        /// A name-only entry has no code and is marked as not supporting instant pay.
        /// </summary>
        public BankList(string name)
        {
            BankName = name;
            BankCode = null;
            InstantPaySupported = false;
        }
        public BankList(InstantPaymentsBankItem bankItem)
        {
            BankName = bankItem.BnkNam;
            BankCode = bankItem.BnkCde;
            InstantPaySupported = bankItem.InstantPaySupported;
        }
    }
}
