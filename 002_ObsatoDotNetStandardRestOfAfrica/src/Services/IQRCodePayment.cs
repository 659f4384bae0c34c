/*
 * Declares the asynchronous QR payment calls: validation, execution, favourites and payment to a
 * favourite. Each result is wrapped in GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IQRCodePayment
	{
		Task<GatewayClientResponse<QRCodeValidateResponse>> Validate(QRCodeValidateRequest request);
		/// <summary>
		/// The request is qualified with QRPay because RequestResponseDto also has an
		/// ExecuteRequest.
		/// </summary>
		Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(RequestResponseDto.QRPay.ExecuteRequest request);
		Task<GatewayClientResponse<AddFavouriteResponse>> AddFavourite(AddFavouriteRequest request);
		/// <summary>
		/// Returns the shared RequestResponseDto ExecuteResponse, not the PaymentExecuteResponse
		/// that Execute returns.
		/// </summary>
		Task<GatewayClientResponse<RequestResponseDto.ExecuteResponse>> ExecutePaymentToFavourite(QRCodePaymentExecuteRequest request);
		/// <summary>
		/// This overload of Validate is chosen by the VisaQRCodeValidateRequest argument. It
		/// returns the same type as IVisaPay.Resolve.
		/// </summary>
		Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> Validate(VisaQRCodeValidateRequest request);
	}
}
