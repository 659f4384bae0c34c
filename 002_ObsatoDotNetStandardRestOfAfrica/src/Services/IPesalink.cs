/*
 * Asynchronous calls in two groups: a transaction flow of initiate, mobile number verify, validate
 * and execute, and a registration flow of a registration check, account retrieval, validate and
 * execute.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IPesalink
    {
        Task<GatewayClientResponse<PesalinkInitiateTransactionResponse>> TransactionInitiate(PesalinkInitiateTransactionRequest request);

        Task<GatewayClientResponse<PesalinkMobileNumberVerifyResponse>> TransactionMobileNumberVerify(PesalinkMobileNumberVerifyRequest request);

        Task<GatewayClientResponse<PesalinkTransactionValidateResponse>> TransactionValidate(PesalinkTransactionValidateRequest request);
        
        Task<GatewayClientResponse<PesalinkTransactionExecuteResponse>> TransactionExecute(PesalinkTransactionExecuteRequest request);

        /// <summary>
        /// Takes and returns the MobileNumberInitiate request and response types rather than
        /// registration-named ones.
        /// </summary>
        Task<GatewayClientResponse<PesalinkMobileNumberInitiateResponse>> IsRegisteredForPesaLink(PesalinkMobileNumberInitiateRequest request);
        
        /// <summary>
        /// GetAccounts, RegisterValidate and RegisterExecute carry Registration or Register in
        /// their request and response type names, marking the rest of the registration group.
        /// </summary>
        Task<GatewayClientResponse<PesalinkRegistrationGetAccountsResponse>> GetAccounts(PesalinkRegistrationGetAccountsRequest request);
        
        Task<GatewayClientResponse<PesalinkRegisterValidateResponse>> RegisterValidate(PesalinkRegisterValidateRequest request);
        
        Task<GatewayClientResponse<PesalinkRegisterExecuteResponse>> RegisterExecute(PesalinkRegisterExecuteRequest request);
    }
}
