/*
 * Fetches the city list from the inquiry gateway and returns the names as a sorted list.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.Model
{
    public class City
    {
        /// <summary>
        /// Copies each city into a new list before sorting, so the response array keeps its order.
        /// Duplicates are kept, and the sort uses the default string comparison.
        /// </summary>
        public async Task<List<string>> ListInCountry()
        {
            GatewayClientResponse<BankBranchListResponse> response = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().CountyCityList();

            var list = new List<string>();

            foreach (var city in response.Content.CityList)
            {
                list.Add(city);
            }

            list.Sort();

            return list;
        }
    }
}
