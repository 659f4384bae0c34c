/*
 * Exposes two gateway operations on the user's contact details. The read call sends an empty
 * dictionary that carries only the client information. The update call flattens a
 * ContactDetailsUpdateRequest to strings, adds the client information and sends the result. Both
 * go through the shared RequestManager with the Key method in both key-method positions and
 * Environment.Url, returning its task without awaiting it.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class ContactDetails : ServiceBase, IContactDetails
    {
        /// <summary>
        /// Forwards its dependencies unchanged to ServiceBase and adds no setup of its own.
        /// </summary>
        public ContactDetails(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Retrieves user's Full name, email, landline number and mobile number
        /// </summary>
        /// <returns>Response object bearing full name, email, landline number and mobile number</returns>
        public Task<GatewayClientResponse<GetContactDetailResponse>> RetrieveContactDetails()
        {
            // The read takes no parameters, so the sent dictionary holds only the entries
            // IncludeInformation adds.
            var request = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(request);

            return RequestManager.SendRequest<GetContactDetailResponse>("OP0147",
                request,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Updates user's Full name, email, landline number, mobile number and registration requirement
        /// </summary>
        /// <returns>Success/Failure response</returns>
        public Task<GatewayClientResponse<ExecuteResponse>> UpdateContactDetails(ContactDetailsUpdateRequest request)
        {
            // Flattening comes before IncludeInformation so that the client entries sit alongside
            // the update fields in one dictionary. The reply is read as ExecuteResponse, not as
            // GetContactDetailResponse.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<ExecuteResponse>("OP0148",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }
    }
}
