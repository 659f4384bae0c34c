/*
 * Searches employers by name through the inquiry gateway and returns them as Employer models.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model
{
    public class EmployerDetail
    {
        /// <summary>
        /// Returns null, not an empty list, when no employers come back, so callers must check for
        /// null. Matches keep the gateway's order and are built with the Employer constructor.
        /// </summary>
        public async Task<List<Employer>> GetEmployerList(string employerName)
        {
            var request =
                new InquiryEmployerRequest
                {
                    EmployerNm = employerName
                };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IInquiry>().EmployerList(request);
            
            if(! response.Content.EmpLst.IsNullOrEmpty())
            {
                return response.Content.EmpLst.Select(x => new Employer(x.EmployerNm, x.EmployerID)).ToListNullSafe();
            }

            return null;
        }
    }
}
