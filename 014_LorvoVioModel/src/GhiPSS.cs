using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model
{
    /// <summary>
    /// Instant payments through GhIPSS (Ghana): the banks that take part, and the name behind an
    /// account or mobile wallet before money is sent to it.
    /// </summary>
    public class GhiPSS
    {
        private const string Yes = "Y";

        public async Task<List<BankBranch>> ListBanks()
        {
            var request = new BankLookupRequest { LookUpType = BankLookupRequest.LookUpTypeVerifyBank };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IGhiPSS>().BankLookup(request);

            return BankBranch.PopulateFromResponse(response.Content.BrnLst);
        }

        /// <summary>
        /// The name the bank holds for the account.
        /// </summary>
        public async Task<string> VerifyAccount(string bankCode, string accountNumber)
        {
            var request = new AccountVerificationRequest { BnkCde = bankCode, ActNo = accountNumber, Ghipps2Flag = Yes };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IGhiPSS>().AccountVerification(request);

            return response.Content.AcctName;
        }

        /// <summary>
        /// The name registered for the mobile wallet; the network operator is the wallet biller's
        /// identifier.
        /// </summary>
        public async Task<string> VerifyMobileNumber(string networkOperator, string mobileNumber)
        {
            var request = new AccountVerificationRequest { BillerId = networkOperator, ActNo = mobileNumber, WltValFlg = Yes };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IGhiPSS>().AccountVerification(request);

            return response.Content.AcctName;
        }
    }
}
