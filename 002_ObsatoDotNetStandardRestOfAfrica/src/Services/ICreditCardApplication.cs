/*
 * Five asynchronous credit card application calls, each returning a GatewayClientResponse around
 * its own response type; only the product list call takes no request.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface ICreditCardApplication
    {
        Task<GatewayClientResponse<CreditCardProductListResponse>> CreditCardApplicationProductList();
        /// <summary>
        /// The offer-detail and initiate calls take the same CreditCardProductInformation request
        /// type, so one product selection object fits either call.
        /// </summary>
        Task<GatewayClientResponse<CreditCardApplicationDetailResponse>> CreditCardApplicationOfferDetail(CreditCardProductInformation request);
        Task<GatewayClientResponse<CreditCardApplicationInitiateResponse>> CreditCardApplicationInitiate(CreditCardProductInformation request);
        Task<GatewayClientResponse<ApplicationExecuteResponse>> CreditCardApplicationExecute(CreditCardApplicationExecuteRequest request);
        Task<GatewayClientResponse<CreditCardApplicationViewDetailResponse>> CreditCardApplicationViewDetail(CreditCardApplicationViewDetailRequest request);
    }
}
