/*
 * Asynchronous payment calls: listing beneficiaries or billers, selecting one, querying and
 * validating payment details, executing, card-based detail variants and a payment notice download.
 * Each returns a GatewayClientResponse around its own response type.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IPayment
    {
        Task<GatewayClientResponse<ListBeneficiariesResponse>> Initialize(ListBeneficiariesRequest request);
        Task<GatewayClientResponse<ListBillersResponse>> InitializeOnceOff(ListBillersRequest request);
        Task<GatewayClientResponse<PaymentDetailsResponse>> SelectBeneficiary(PaymentDetailsRequest request);
        /// <summary>
        /// QueryBillerForPaymentDetails, ValidateOnceOff and Validate each take a dictionary of
        /// string pairs beside the request, so additional reference values travel as key-value
        /// pairs outside the fixed request type.
        /// </summary>
        Task<GatewayClientResponse<QueryBillerForPaymentDetailsResponse>> QueryBillerForPaymentDetails(QueryBillerForPaymentDetailsRequest request, Dictionary<string, string> additionalReferenceParameters);
        /// <summary>
        /// ValidateOnceOff, Validate and VerifyOnceOffJalmelioCard all return
        /// SubmitOneTimeResponse, so these validation routes produce one result shape.
        /// </summary>
        Task<GatewayClientResponse<SubmitOneTimeResponse>> ValidateOnceOff(SubmitOneTimeRequest request, Dictionary<string, string> additionalReferenceParameters);
        Task<GatewayClientResponse<SubmitOneTimeResponse>> Validate(VerificationRequest request, Dictionary<string, string> additionalReferenceParameters);
        Task<GatewayClientResponse<ConfirmResponse>> Execute(ConfirmRequest request);
        /// <summary>
        /// Card payment details come in three forms: an existing Jalmelio card, an existing own
        /// card, or a once-off card.
        /// </summary>
        Task<GatewayClientResponse<PaymentDetailsResponse>> GetExistingJalmelioCardPaymentDetails(CardPaymentExistingJalmelioDetailsRequest request);
        Task<GatewayClientResponse<OwnCardPaymentDetailsResponse>> GetExistingOwnCardPaymentDetails(CardPaymentExistingOwnDetailsRequest request);
        /// <summary>
        /// Unlike the other two card detail calls, this one takes no request.
        /// </summary>
        Task<GatewayClientResponse<CardPaymentOnceOffDetailsResponse>> GetOnceOffCardPaymentDetails();
        /// <summary>
        /// A once-off Jalmelio card is saved before VerifyOnceOffJalmelioCard validates it.
        /// </summary>
        Task<GatewayClientResponse<CardPaymentOnceOffJalmelioCardSaveResponse>> SaveOnceOffJalmelioCard(CardPaymentOnceOffJalmelioCardSaveRequest request);
        Task<GatewayClientResponse<SubmitOneTimeResponse>> VerifyOnceOffJalmelioCard(CardPaymentOnceOffJalmelioCardValidateRequest request);
        /// <summary>
        /// Returns PdfDataResponse, the same type IEstatementService.GetEstatementPdfData returns.
        /// </summary>
        Task<GatewayClientResponse<PdfDataResponse>> DownloadNoticeOfPayment(NoticeOfPaymentRequest request);
    }
}
