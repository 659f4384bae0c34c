/*
 * Lets a payment product write its details into both one-time submission and verification
 * requests.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.Payment.ProductInformation
{
    public interface IPaymentProductInformation
    {
        void IncludeProductInformation(SubmitOneTimeRequest request);


        void IncludeProductInformation(VerificationRequest request);
    }
}
