/*
 * Account, card, loan and KYC requests are each sent to the gateway as one named operation code.
 * Every method takes the same three steps. It turns the request DTO into a string dictionary, or
 * builds one by hand. It lets GatewayClientInformation add its fields to that same dictionary. It
 * then returns the RequestManager task for the operation, using the Key method for both request
 * and response and the environment URL. The request manager, client information and environment
 * come in through the constructor and are shared by all calls. LoanTopupValidate is the one
 * exception: it moves file data out of the body into a separate argument.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Implements IAccount; each interface method maps to a single gateway operation code and a
    /// typed response.
    /// </summary>
    internal class Account : ServiceBase, IAccount
    {
        /// <summary>
        /// Nothing is kept here; the three collaborators go unchanged to ServiceBase, and the
        /// methods below reach them through its RequestManager, GatewayClientInformation and
        /// Environment members.
        /// </summary>
        public Account(Internals.Gateway.RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// The AccountNumberRequest is flattened by RequestHelper into string pairs, and those
        /// pairs become the body of operation OP0301.
        /// </summary>
        public Task<GatewayClientResponse<CASADetailResponse>> CASADetail(AccountNumberRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            // Any return value is ignored, so the client fields have to be added into requestBody
            // itself before it is sent.
            GatewayClientInformation.IncludeInformation(requestBody);

            // The task is returned without await, so anything thrown while building the body is
            // raised at call time rather than inside the returned task.
            return RequestManager.SendRequest<CASADetailResponse>("OP0301", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Same AccountNumberRequest input as CASADetail, but it sends OP0302 and parses a
        /// TermDepositDetailResponse.
        /// </summary>
        public Task<GatewayClientResponse<TermDepositDetailResponse>> TermDepositDetail(AccountNumberRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<TermDepositDetailResponse>("OP0302", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<CreditCardDetailResponse>> CreditCardDetail(AccountNumberRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CreditCardDetailResponse>("OP0303", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// The body is built by hand with one entry, key "activity", holding feature as given. A
        /// null feature is stored as a null value and is not rejected here.
        /// </summary>
        public Task<GatewayClientResponse<CASAListResponse>> CASAAccountsByFeature(string feature)
        {
            var requestBody = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "activity", feature }
            };

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CASAListResponse>("OP0805", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// ListUnmaskedDebitCards below takes the same request and response types but sends OP1326
        /// instead of OP0150.
        /// </summary>
        public Task<GatewayClientResponse<DebitCardListResponse>> DebitCardList(DebitCardDetailRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<DebitCardListResponse>("OP0150", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Same shape as CASADetail, sending OP0307 and parsing a LoanDetailResponse.
        /// </summary>
        public Task<GatewayClientResponse<LoanDetailResponse>> LoanDetail(AccountNumberRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<LoanDetailResponse>("OP0307", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Needs no caller input: the body starts empty and holds only what IncludeInformation
        /// adds.
        /// </summary>
        public Task<GatewayClientResponse<AccountHolderResponse>> AccountSummaryDetails()
        {
            var requestBody = new System.Collections.Generic.Dictionary<string, string>();

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<AccountHolderResponse>("OP0200", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<CreditCardBilledStatementsResponse>> CreditCardBilledStatements(CreditCardBilledStatementsRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CreditCardBilledStatementsResponse>("OP0403", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Takes CreditCardUnbilledStatementsRequest and parses CreditCardStatementsResponse under
        /// OP0402. The billed variant above uses OP0403.
        /// </summary>
        public Task<GatewayClientResponse<CreditCardStatementsResponse>> CreditCardUnilledStatements(CreditCardUnbilledStatementsRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CreditCardStatementsResponse>("OP0402", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// The search criteria in CASATransactionSearchRequest become the body of OP0401, and the
        /// result comes back as a CASAActivityListResponse.
        /// </summary>
        public Task<GatewayClientResponse<CASAActivityListResponse>> CASASearch(CASATransactionSearchRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CASAActivityListResponse>("OP0401", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Unlike every other method here, this one splits the flattened request into a body and a
        /// separate file dictionary before sending.
        /// </summary>
        public Task<GatewayClientResponse<LoanTopupValidateResponse>> LoanTopupValidate(LoanTopupValidateRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);
            // Stays null when the request has no "fileData" entry, and SendRequest then receives
            // null for its file argument.
            Dictionary<string, string> file = null;
            if (requestBody.ContainsKey("fileData"))
            {
                file = new Dictionary<string, string>();
                string fileData;
                // After ContainsKey succeeded this TryGetValue always returns true, so the value
                // is copied into file even when it is null.
                if (requestBody.TryGetValue("fileData", out fileData))
                {
                    file["fileData"] = fileData;
                }
                // The entry is removed before IncludeInformation and sending, so the file content
                // travels only in the file argument and not in the body.
                requestBody.Remove("fileData");
            }

            GatewayClientInformation.IncludeInformation(requestBody);

            // The extra file argument is the only difference from the other SendRequest calls in
            // this class.
            return RequestManager.SendRequest<LoanTopupValidateResponse>("OP0460", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, file);
        }

        public Task<GatewayClientResponse<ApplicationExecuteResponse>> LoanTopupExecute(LoanTopupExecuteRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<ApplicationExecuteResponse>("OP0462", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Sends OP0309 and parses the reply as an ExecuteResponse.
        /// </summary>
        public Task<GatewayClientResponse<ExecuteResponse>> CreditLimitIncrease(CreditLimitIncreaseRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<ExecuteResponse>("OP0309", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Parses the reply of OP0309 as a CreditLimitIncreaseResponse rather than an
        /// ExecuteResponse.
        /// </summary>
        public Task<GatewayClientResponse<CreditLimitIncreaseResponse>> DeclineCreditLimitIncrease(CreditLimitIncreaseRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<CreditLimitIncreaseResponse>("OP0309", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Like AccountSummaryDetails, the body holds only the client information, here sent under
        /// OP0804.
        /// </summary>
        public Task<GatewayClientResponse<KycDetailResponse>> GetKycDetail()
        {
            var requestBody = new Dictionary<string, string>();

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<KycDetailResponse>("OP0804", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        public Task<GatewayClientResponse<DebitCardListResponse>> ListUnmaskedDebitCards(DebitCardDetailRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<DebitCardListResponse>("OP1326", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
