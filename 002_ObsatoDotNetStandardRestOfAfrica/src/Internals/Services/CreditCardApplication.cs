/*
 * Sends the credit card application calls to the gateway: product list, offer detail, initiate,
 * execute and view detail. Each call flattens its request to a string dictionary, adds the client
 * information and passes it to RequestManager with an operation code, the Key method twice and
 * Environment.Url. The execute call differs from the rest. It lifts any "fileData" entry out of
 * the flattened request into a separate dictionary and passes that as an extra SendRequest
 * argument, or null when there is none. The class holds no state, so the order of these steps is
 * left to the caller.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using RequestResponseCryptoKeyMethod = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway.RequestResponseCryptoKeyMethod;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Implements ICreditCardApplication with no fields of its own; the constructor only feeds
    /// ServiceBase.
    /// </summary>
    internal class CreditCardApplication : ServiceBase, ICreditCardApplication
    {
        public CreditCardApplication(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// List of Credit Card Application Product list
        /// </summary>
        public Task<GatewayClientResponse<CreditCardProductListResponse>> CreditCardApplicationProductList()
        {
            // The product list takes no input, so only the client information entries are sent.
            var request = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(request);

            return RequestManager.SendRequest<CreditCardProductListResponse>("OP0470",
                request,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }


        /// <summary>
        /// Application Offer details of requested product
        /// </summary>
        public Task<GatewayClientResponse<CreditCardApplicationDetailResponse>> CreditCardApplicationOfferDetail(
            CreditCardProductInformation request)
        {
            // Offer detail and initiate both take a CreditCardProductInformation and build
            // identical dictionaries. They differ only in operation code and response type.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<CreditCardApplicationDetailResponse>("OP0471", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }


        /// <summary>
        /// Initiate Offer for the requested product 
        /// </summary>
        public Task<GatewayClientResponse<CreditCardApplicationInitiateResponse>> CreditCardApplicationInitiate(
            CreditCardProductInformation request)
        {
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<CreditCardApplicationInitiateResponse>("OP0472", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }


        /// <summary>
        /// Submit Application with documnets for the requested product
        /// </summary>
        public Task<GatewayClientResponse<ApplicationExecuteResponse>> CreditCardApplicationExecute(
            CreditCardApplicationExecuteRequest request)
        {
            // Flattening happens first so that the file entry can be found by its key in the
            // resulting dictionary.
            var requestData = RequestHelper.GetStringDictionary(request);
            Dictionary<string, string> requestUploadDictionary = null;
            // Worked case: a flattened request with keys "fileData", "a" and "b" sends "a", "b"
            // and the client entries in the main dictionary, plus a one-entry upload dictionary.
            // Without a "fileData" key the upload argument stays null.
            if (requestData.ContainsKey("fileData"))
            {
                requestUploadDictionary = new Dictionary<string, string>();
                if (requestData.TryGetValue("fileData", out var value))
                {
                    requestUploadDictionary["fileData"] = value;
                }

                // Removing the key keeps the file content out of the main dictionary, so it
                // travels only in the upload dictionary.
                requestData.Remove("fileData");
            }

            // This runs after the removal, so the client information goes into the main dictionary
            // and never into the upload one.
            GatewayClientInformation.IncludeInformation(requestData);

            // This is the only call in these services that passes the extra upload dictionary
            // argument to SendRequest.
            return RequestManager.SendRequest<ApplicationExecuteResponse>("OP0462", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url,
                requestUploadDictionary);
        }

        /// <summary>
        /// Fetch users application details with logged in username for the requested product
        /// </summary>
        public Task<GatewayClientResponse<CreditCardApplicationViewDetailResponse>>
            CreditCardApplicationViewDetail(CreditCardApplicationViewDetailRequest request)
        {
            // View detail sends only the flattened request fields plus the client entries; the
            // user's name is not added here.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<CreditCardApplicationViewDetailResponse>("OP0473", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
