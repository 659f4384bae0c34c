/*
 * Groups the merchant and cashier calls to the gateway: initialization, fetching terms and
 * conditions, registration, cashier update, password reset and receiving a QR-code payment. Every
 * method follows one pattern. It builds a string dictionary, either empty or from the request
 * object through RequestHelper, then lets GatewayClientInformation add client details. It then
 * sends the dictionary through the shared RequestManager with an operation code, Key for both
 * crypto methods and the environment URL. The class keeps no state of its own; everything it uses
 * arrives through the ServiceBase constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
  internal class MerchantManagement : ServiceBase, IMerchantManagement
  {
    public MerchantManagement(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) :
      base(requestManager, gatewayClientInformation, environment) {
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<MerchantInitializeResponse>> Initialize() {
      // Initialize takes no input, so the only parameters sent are those IncludeInformation adds.
      var requestParams = new Dictionary<string, string>();

      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<MerchantInitializeResponse>("OP3003", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<TermsAndConditionResponse>> GetTermsAndCondition() {
      var requestParams = new Dictionary<string, string>();
      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<TermsAndConditionResponse>("OP03002", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<MerchantRegistrationResponse>> Registration(MerchantRegistrationRequest request)
    {
      // The request object is flattened into a dictionary first, and IncludeInformation then adds
      // to that same dictionary before the send.
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<MerchantRegistrationResponse>("OP3004", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<Object>> UpdateCashier(UpdateCashierRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);

      // The response is typed as Object, so no specific DTO shape is asked for when this
      // operation's result is read.
      return RequestManager.SendRequest<Object>("OP3005", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<ResetPasswordResponse>> ResetPassword(CashierResetPasswordRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<ResetPasswordResponse>("OP0125", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<ExecuteResponse>> ReceivePayment(QRCodePaymentExecuteRequest request) {
      // Receiving a payment reuses the QRPay request type and its ExecuteResponse reply, sent
      // under OP0565 like the other merchant calls, with Key for both crypto methods.
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<ExecuteResponse>("OP0565", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }
  }
}
