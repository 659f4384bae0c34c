/*
 * Declares the asynchronous Visa payment calls: resolving QR codes and cards, FX rates, payment,
 * favourites, unmasked debit cards and aliases. The request and response types come from the
 * QRPay, Visa and DebitCard namespaces, and each result is wrapped in GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IVisaPay
	{
		/// <summary>
		/// Resolve and ResolveVisaCard both return AliasAndQRMerchantDetailsResponse, the same type
		/// as the Visa overload of IQRCodePayment.Validate.
		/// </summary>
		Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> Resolve(VisaQRCodeValidateRequest request);
		Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> ResolveVisaCard(ResolveVisaCardRequest request);
		Task<GatewayClientResponse<FxRateResponse>> GetFxRate(FxRateRequest request);
		Task<GatewayClientResponse<PaymentResponse>> Execute(PaymentRequest request);
		Task<GatewayClientResponse<RetrieveVisaFavouriteListResponse>> ListFavourites(FavouriteRequest request);
		Task<GatewayClientResponse<AddFavouriteResponse>> AddNewFavourite(AddFavouriteRequest request);
		/// <summary>
		/// Uses DebitCard namespace types. This is the only member here that reaches into that
		/// namespace.
		/// </summary>
		Task<GatewayClientResponse<DebitCardListResponse>> ListUnmaskedDebitCards(DebitCardDetailRequest request);
		Task<GatewayClientResponse<AliasResponse>> CreateAlias(AliasRequest request);
		/// <summary>
		/// Takes no request and returns customer contact details, not an AliasResponse.
		/// </summary>
		Task<GatewayClientResponse<CustomerContactDetailsResponse>> GetAliasDetails();
		/// <summary>
		/// Shares AliasRequest and AliasResponse with CreateAlias, so one request shape serves both
		/// creating and reading aliases.
		/// </summary>
		Task<GatewayClientResponse<AliasResponse>> GetAliases(AliasRequest request);
	}
}
