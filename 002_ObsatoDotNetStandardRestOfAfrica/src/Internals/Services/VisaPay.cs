/*
 * Sends payment-related requests to the gateway, building each one the same way. The request
 * object is flattened into a string dictionary, or an empty one is used, and
 * GatewayClientInformation.IncludeInformation adds client details. RequestManager.SendRequest then
 * posts it to Environment.Url under an operation code, with Key for both crypto-method arguments.
 * Only Resolve chooses between two opcodes, based on the request's BusinessApplicationId; every
 * other method has one fixed code. Nothing is stored beyond what the constructor passes to
 * ServiceBase, so the calls do not depend on one another here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class VisaPay : ServiceBase, IVisaPay
    {
        /// <summary>
        /// Passes all dependencies to ServiceBase unchanged; no extra setup is done.
        /// </summary>
        public VisaPay(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment) { }

        public Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> Resolve(VisaQRCodeValidateRequest request)
        {
            // The dictionary is built from the whole request, including BusinessApplicationId,
            // before the branch, so both opcodes receive the same fields.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            // This is an exact, case-sensitive string comparison. "MP" selects OP1312, while "mp",
            // null or any other value falls through to OP1322.
            if(request.BusinessApplicationId == "MP")
            {
                // Both branches add client information in the same way and differ only in the
                // opcode, so a change to the shared steps has to be made in both.
                GatewayClientInformation.IncludeInformation(requestDictionary);                
                return RequestManager.SendRequest<AliasAndQRMerchantDetailsResponse>("OP1312", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
            }
            else
            {
                GatewayClientInformation.IncludeInformation(requestDictionary);
                return RequestManager.SendRequest<AliasAndQRMerchantDetailsResponse>("OP1322", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
            }
            
        }

        public Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> ResolveVisaCard(ResolveVisaCardRequest request)
        {
            // Returns the same AliasAndQRMerchantDetailsResponse type as Resolve, but from a card
            // request sent under the single opcode OP1325.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<AliasAndQRMerchantDetailsResponse>("OP1325", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);            
        }

        public Task<GatewayClientResponse<PaymentResponse>> Execute(PaymentRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            // The payment is sent under OP1323 and the Task is returned directly; there is no
            // retry or result check in this method.
            return RequestManager.SendRequest<PaymentResponse>("OP1323", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<RetrieveVisaFavouriteListResponse>> ListFavourites(FavouriteRequest request)
        {
            // The favourite request is flattened with the same helper as every other request here,
            // then sent under the literal opcode "OP01311".
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<RetrieveVisaFavouriteListResponse>("OP01311", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
                
        public Task<GatewayClientResponse<AddFavouriteResponse>> AddNewFavourite(AddFavouriteRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<AddFavouriteResponse>("OP1310", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
                
        public Task<GatewayClientResponse<FxRateResponse>> GetFxRate(FxRateRequest request)
        {
            // The FX rate lookup sends the flattened request under OP1324 and returns the
            // gateway's FxRateResponse as produced by SendRequest.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<FxRateResponse>("OP1324", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<DebitCardListResponse>> ListUnmaskedDebitCards(DebitCardDetailRequest request)
        {
            // The DebitCard-namespace request and response types are used here, sent under OP1326.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<DebitCardListResponse>("OP1326", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }        
        public Task<GatewayClientResponse<AliasResponse>> CreateAlias(AliasRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<AliasResponse>("OP1327", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
        public Task<GatewayClientResponse<CustomerContactDetailsResponse>> GetAliasDetails()
        {
            // There is no request object, so only client information goes to the gateway, as in
            // GetDebitCardRandomDigits in UserAuthorization.
            var requestDictionary = new Dictionary<string, string>();

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<CustomerContactDetailsResponse>("OP1328", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
        public Task<GatewayClientResponse<AliasResponse>> GetAliases(AliasRequest request)
        {
            // Builds its dictionary from an AliasRequest and returns an AliasResponse, with Key
            // for both crypto-method arguments.
            var requestDictionary = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestDictionary);

            return RequestManager.SendRequest<AliasResponse>("OP1327", requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
