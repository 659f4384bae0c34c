/*
 * Looks up bank and branch data through the gateway and turns the responses into model objects.
 * Each method builds a request DTO, resolves the IBank or IInquiry service from
 * StateGatewayClient.DependencyContainer, awaits the call, and maps the response content with
 * BankBranch.PopulateFromResponse or the BankList constructors. The class keeps no fields, so its
 * methods can be called in any order and on any instance. When no branches come back, the list
 * methods return empty lists, but GetBeneficiaryBank returns null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model
{
    public class Bank
    {
        /// <summary>
        /// Returns only the first entry of BrnLst, mapped with the gateway-branch overload. Returns
        /// null when BrnLst is null or empty.
        /// </summary>
        public async Task<BankBranch> GetBeneficiaryBank(string swiftCode)
        {
            var bankInformationRequest =
                new BeneficiaryBankRequest
                {
                    SwCde = swiftCode
                };

            Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GatewayClientResponse<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranchListResponse> bankInformationResponse = await StateGatewayClient.DependencyContainer.Resolve<IBank>().BeneficiaryBank(bankInformationRequest);

            if (! bankInformationResponse.Content.BrnLst.IsNullOrEmpty())
            {
                var branch = new BankBranch();

                // Only index 0 is used. Any further branches for the same SWIFT code are dropped.
                branch.PopulateFromResponse(bankInformationResponse.Content.BrnLst[0]);

                return branch;
            }

            return null;
        }

        /// <summary>
        /// Every filter is optional, and any left out stays null in the request. The result is
        /// never null: it is an empty list when nothing matches.
        /// </summary>
        public async Task<List<BankBranch>> ListForSwiftCode(string swiftCode = null, string bankName = null, string country = null, string city = null)
        {
            List<BankBranch> branches = new List<BankBranch>();

            var _request = new Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer.BeneficiaryBankRequest
            {
                SwCde = swiftCode,
                Cnt = country,
                City = city,
                BkNm = bankName
            };

            Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GatewayClientResponse<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranchListResponse> bankInformationResponse = await StateGatewayClient.DependencyContainer.Resolve<IBank>().BeneficiaryBank(_request);

            // These branches keep the gateway's order. Unlike ListForBankInCity and
            // ListOnUsBranches, they are not sorted by Name.
            if (! bankInformationResponse.Content.BrnLst.IsNullOrEmpty())
                branches = bankInformationResponse.Content.BrnLst.Select(item =>
                {
                    var branch = new BankBranch();
                    branch.PopulateFromResponse(item);

                    return branch;
                }).ToList();

            return branches;
        }

        /// <summary>
        /// Uses InstantPayBnkList when it has entries and falls back to BnkList otherwise. For
        /// example, 3 instant-pay banks mean BnkList is ignored entirely. When both lists are null
        /// or empty, BankList ends up empty rather than null.
        /// </summary>
        public async Task<Banks> ListInCity(string city)
        {
            var _request =
                new InquiryCityBankListRequest
                {
                    City = city
                };

            Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GatewayClientResponse<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranchListResponse> _response = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().CityBankList(_request);

            var banks = new Banks();

            // The null-conditional Select together with ToListNullSafe turns a null BnkList into
            // an empty list.
            var bankLists = _response.Content.InstantPayBnkList.IsNullOrEmpty() ?
                                                                (_response.Content.BnkList?.Select(x => new BankList(x))).ToListNullSafe()
                                                                : _response.Content.InstantPayBnkList.Select(x => new BankList(x)).ToListNullSafe();

            // Sorted by BankName with the default string comparer, whichever source list was
            // chosen.
            banks.BankList = bankLists.OrderBy(x=>x.BankName).ToList();
            // Fees and the transaction limit are copied as strings whichever bank list was used.
            banks.InstantPaymentTransactionCharges = _response.Content.Fees;
            banks.InstantPaymentTransactionLimit = _response.Content.InstantPayTxnLmt;

            return banks;
        }

        /// <summary>
        /// Bank name is optional. The result is sorted by branch Name by the static
        /// PopulateFromResponse, and it is empty when no branches return.
        /// </summary>
        public async Task<List<BankBranch>> ListForBankInCity(string city, string bank = null)
        {
            var _request =
                new InquiryCityBankBranchListRequest
                {
                    City = city,
                    BkNm = bank
                };

            Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GatewayClientResponse<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranchListResponse> _response = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().CityBankBranchList(_request);

            return BankBranch.PopulateFromResponse(_response.Content.BrnLst);
        }

        /// <summary>
        /// Takes no request parameters. The branch list gets the same mapping and Name sort as
        /// ListForBankInCity.
        /// </summary>
        public async Task<List<BankBranch>> ListOnUsBranches()
        {
            return BankBranch.PopulateFromResponse((await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().ObsatoBranchList()).Content.BrnLst);
        }
    }
}
