/*
 * Declares the asynchronous account queries and actions. Each returns a Task of
 * GatewayClientResponse wrapping a response type specific to the call. CASADetail,
 * TermDepositDetail, CreditCardDetail and LoanDetail all take AccountNumberRequest, so the method
 * chosen, not the argument type, decides which detail call is made.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
  public interface IAccount
  {
    Task<GatewayClientResponse<AccountHolderResponse>> AccountSummaryDetails();

    Task<GatewayClientResponse<CASAListResponse>> CASAAccountsByFeature(string feature);

    Task<GatewayClientResponse<DebitCardListResponse>> DebitCardList(DebitCardDetailRequest request);

    /// <summary>
    /// Shares both its request and response types with DebitCardList, so only the method chosen
    /// distinguishes the two calls.
    /// </summary>
    Task<GatewayClientResponse<DebitCardListResponse>> ListUnmaskedDebitCards(DebitCardDetailRequest request);

    Task<GatewayClientResponse<CASADetailResponse>> CASADetail(AccountNumberRequest request);

    Task<GatewayClientResponse<CASAActivityListResponse>> CASASearch(CASATransactionSearchRequest request);

    Task<GatewayClientResponse<TermDepositDetailResponse>> TermDepositDetail(AccountNumberRequest request);

    Task<GatewayClientResponse<CreditCardDetailResponse>> CreditCardDetail(AccountNumberRequest request);

    Task<GatewayClientResponse<CreditCardBilledStatementsResponse>> CreditCardBilledStatements(CreditCardBilledStatementsRequest request);

    Task<GatewayClientResponse<CreditCardStatementsResponse>> CreditCardUnilledStatements(CreditCardUnbilledStatementsRequest request);

    Task<GatewayClientResponse<LoanDetailResponse>> LoanDetail(AccountNumberRequest request);

    /// <summary>
    /// Validate and execute take separate request types; execute returns the more general
    /// ApplicationExecuteResponse.
    /// </summary>
    Task<GatewayClientResponse<LoanTopupValidateResponse>> LoanTopupValidate(LoanTopupValidateRequest request);
    Task<GatewayClientResponse<ApplicationExecuteResponse>> LoanTopupExecute(LoanTopupExecuteRequest request);

    /// <summary>
    /// CreditLimitIncrease and DeclineCreditLimitIncrease take the same request type but return
    /// different results: ExecuteResponse and CreditLimitIncreaseResponse respectively.
    /// </summary>
    Task<GatewayClientResponse<ExecuteResponse>> CreditLimitIncrease(CreditLimitIncreaseRequest request);

    Task<GatewayClientResponse<CreditLimitIncreaseResponse>> DeclineCreditLimitIncrease(CreditLimitIncreaseRequest request);

    /// <summary>
    /// Like AccountSummaryDetails, this takes no arguments.
    /// </summary>
    Task<GatewayClientResponse<KycDetailResponse>> GetKycDetail();
  }
}
