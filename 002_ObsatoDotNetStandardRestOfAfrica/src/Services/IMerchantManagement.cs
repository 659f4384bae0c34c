/*
 * Asynchronous merchant calls: initialisation, terms retrieval, registration, cashier update,
 * password reset, and receipt of a payment built from the QRPay request type.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IMerchantManagement
    {
        Task<GatewayClientResponse<MerchantInitializeResponse>> Initialize();
        Task<GatewayClientResponse<TermsAndConditionResponse>> GetTermsAndCondition();
        Task<GatewayClientResponse<MerchantRegistrationResponse>> Registration(MerchantRegistrationRequest request);
        /// <summary>
        /// The result is a GatewayClientResponse of object, so no typed payload is declared and
        /// callers can only cast the content or inspect the wrapper.
        /// </summary>
        Task<GatewayClientResponse<object>> UpdateCashier(UpdateCashierRequest request);
        Task<GatewayClientResponse<ResetPasswordResponse>> ResetPassword(CashierResetPasswordRequest request);
        Task<GatewayClientResponse<ExecuteResponse>> ReceivePayment(QRCodePaymentExecuteRequest request);
    }
}
