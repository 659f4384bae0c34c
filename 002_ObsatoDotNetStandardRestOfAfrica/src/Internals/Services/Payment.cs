/*
 * Sends the gateway client's payment calls. These cover beneficiary and biller lists,
 * payment-detail lookups, one-time submission and confirmation, once-off card steps and the
 * notice-of-payment download. Each public method builds a string dictionary from its request
 * object with RequestHelper and passes that same dictionary to
 * GatewayClientInformation.IncludeInformation. It then hands it to RequestManager.SendRequest with
 * a fixed operation code, Key for both crypto-key arguments and Environment.Url.
 * QueryBillerForPaymentDetails, Validate and ValidateOnceOff also merge caller-supplied extra
 * parameters through AddAdditionalParametersToRequest, before the client information step. The
 * class declares no fields, and no call depends on an earlier one having been made.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Internal implementation of IPayment; every method here returns the Task from SendRequest
    /// directly instead of awaiting it.
    /// </summary>
    internal class Payment : ServiceBase, IPayment
    {
        /// <summary>
        /// The constructor does nothing beyond forwarding its three dependencies to ServiceBase.
        /// </summary>
        public Payment(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment) : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {

        }

        /// <summary>
        /// Initialize Beneficaries request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<ListBeneficiariesResponse>> Initialize(ListBeneficiariesRequest request)
        {
            // The method is not async, so an exception thrown while building or filling the
            // dictionary reaches the caller at the call itself rather than through the returned
            // task.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Sends to OP0600 and returns the beneficiary list as ListBeneficiariesResponse.
            return RequestManager.SendRequest<ListBeneficiariesResponse>(RequestOperationUrl.OP0600_ListBeneficiaries, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Initialize Billers request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<ListBillersResponse>> InitializeOnceOff(ListBillersRequest request)
        {
            // Same steps as Initialize, but with a ListBillersRequest, the OP0631 operation code
            // and ListBillersResponse.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<ListBillersResponse>(RequestOperationUrl.OP0631_ListBillers, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Selecting the Beneficary. Request returns payment details for past transactions
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PaymentDetailsResponse>> SelectBeneficiary(PaymentDetailsRequest request)
        {
            // Returns the same PaymentDetailsResponse type as
            // GetExistingJalmelioCardPaymentDetails, although the two go to different operation
            // codes.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<PaymentDetailsResponse>(RequestOperationUrl.OP0601_ListPayemntDetails, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Search for Biller.  Returns payment details for past transactions
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<QueryBillerForPaymentDetailsResponse>> QueryBillerForPaymentDetails(QueryBillerForPaymentDetailsRequest request, Dictionary<string, string> additionalReferenceParameters)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            // The extra parameters go in before IncludeInformation, so that call sees the merged
            // dictionary. A null or empty map leaves the dictionary exactly as GetStringDictionary
            // produced it.
            AddAdditionalParametersToRequest(requestDictionary, additionalReferenceParameters);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<QueryBillerForPaymentDetailsResponse>(RequestOperationUrl.OP0607_QueryBillerForPaymentDetails, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Request transaction validation
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<SubmitOneTimeResponse>> Validate(VerificationRequest request, Dictionary<string, string> additionalReferenceParameters)
        {
            // Takes a VerificationRequest but posts it to the OP0602 submit-one-time operation,
            // merging extra parameters the same way as QueryBillerForPaymentDetails.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            AddAdditionalParametersToRequest(requestDictionary, additionalReferenceParameters);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Shares its response type with ValidateOnceOff and VerifyOnceOffJalmelioCard,
            // although each goes to a different operation code.
            return RequestManager.SendRequest<SubmitOneTimeResponse>(RequestOperationUrl.OP0602_SubmitOneTime, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Request transaction validation
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<SubmitOneTimeResponse>> ValidateOnceOff(SubmitOneTimeRequest request, Dictionary<string, string> additionalReferenceParameters)
        {
            // Same sequence as Validate, with a SubmitOneTimeRequest and the once-off operation
            // code OP0632 in place of OP0602.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            AddAdditionalParametersToRequest(requestDictionary, additionalReferenceParameters);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<SubmitOneTimeResponse>(RequestOperationUrl.OP0632_SubmitOneTimeOnceOff, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Sends a ConfirmRequest to OP0603 without extra parameters and returns ConfirmResponse.
        /// </summary>
        public Task<GatewayClientResponse<ConfirmResponse>> Execute(ConfirmRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<ConfirmResponse>(RequestOperationUrl.OP0603_Confirm, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Retrieve card payment details to be displayed.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PaymentDetailsResponse>> GetExistingJalmelioCardPaymentDetails(CardPaymentExistingJalmelioDetailsRequest request)
        {
            // Sends to OP0605 and gives back a PaymentDetailsResponse, whereas the own-card
            // variant below uses its own response type.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<PaymentDetailsResponse>(RequestOperationUrl.OP0605_ExistingJalmelioCardPaymentDetails, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Retrieve card payment details to be displayed.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<OwnCardPaymentDetailsResponse>> GetExistingOwnCardPaymentDetails(CardPaymentExistingOwnDetailsRequest request)
        {
            // Sends to OP0606 and returns OwnCardPaymentDetailsResponse rather than the shared
            // PaymentDetailsResponse.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<OwnCardPaymentDetailsResponse>(RequestOperationUrl.OP0606_ExistingOwnCardPaymentDetails, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Retrieve all details for the entry screen of once off card payment.
        /// </summary>
        /// <returns></returns>
        public Task<GatewayClientResponse<CardPaymentOnceOffDetailsResponse>> GetOnceOffCardPaymentDetails()
        {
            // There is no request object here, so the payload starts empty and carries only what
            // IncludeInformation adds.
            var requestDictionary = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<CardPaymentOnceOffDetailsResponse>(RequestOperationUrl.OP0633_CardPaymentOnceOffDetailsEntry, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Save a Jalmelio card for a once-off payment and validate it is a Jalmelio Card.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<CardPaymentOnceOffJalmelioCardSaveResponse>> SaveOnceOffJalmelioCard(CardPaymentOnceOffJalmelioCardSaveRequest request)
        {
            // Sends the card save request to OP0634 and returns
            // CardPaymentOnceOffJalmelioCardSaveResponse.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<CardPaymentOnceOffJalmelioCardSaveResponse>(RequestOperationUrl.OP0634_CardPaymentOnceOffSaveJalmelioCard, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Verify once-off Jalmelio card, sends validation SMS to customer's cell phone number associated with the Jalmelio card.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<SubmitOneTimeResponse>> VerifyOnceOffJalmelioCard(CardPaymentOnceOffJalmelioCardValidateRequest request)
        {
            // Goes to OP0635 but returns SubmitOneTimeResponse, the same type that Validate and
            // ValidateOnceOff return.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<SubmitOneTimeResponse>(RequestOperationUrl.OP0635_CardPaymentOnceOffVerifyJalmelioCard, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Download notice of payment in base64 string
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PdfDataResponse>> DownloadNoticeOfPayment(NoticeOfPaymentRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Uses OP0313, the only operation code in this class outside the 06xx group, and
            // returns PdfDataResponse.
            return RequestManager.SendRequest<PdfDataResponse>(RequestOperationUrl.OP0313_NoticeOfPayment, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
        #region Helper Methods

        /// <summary>
        /// Copies caller-supplied key/value pairs into the request dictionary in place and returns
        /// nothing.
        /// </summary>
        private void AddAdditionalParametersToRequest(Dictionary<string, string> requestParameters, Dictionary<string, string> additionalParameters)
        {
            // A null or empty map is skipped, so passing null for additionalReferenceParameters is
            // accepted.
            if (additionalParameters != null && additionalParameters.Count > 0)
            {
                foreach (var additionParameter in additionalParameters)
                {
                    // Entries with a null value are dropped, so they neither add a key nor clear
                    // one that the request object already produced.
                    if (additionParameter.Value != null)
                    {
                        // The indexer overwrites on a matching key. For example, a request
                        // yielding {"Ref":"A"} merged with {"Ref":"B","X":null} ends as
                        // {"Ref":"B"}: the extra value wins and X is never added.
                        requestParameters[additionParameter.Key] = additionParameter.Value;
                    }
                }
            }
        }

        #endregion
    }
}
