/*
 * Reads the contact details and submits an update, both asynchronously; the update returns the
 * shared ExecuteResponse type inside its GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IContactDetails
    {
        Task<GatewayClientResponse<GetContactDetailResponse>> RetrieveContactDetails();
        Task<GatewayClientResponse<ExecuteResponse>> UpdateContactDetails(ContactDetailsUpdateRequest request);
    }
}
