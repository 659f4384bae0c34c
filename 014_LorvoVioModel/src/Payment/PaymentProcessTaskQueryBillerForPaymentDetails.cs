/*
 * Sends a presentment payee's reference values and biller id to the gateway and writes the
 * returned payment details back into that same payee object.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Payment
{
    public class PaymentProcessTaskQueryBillerForPaymentDetails
    {
        public async Task QueryBillerForPaymentDetails(PayeePresentment payee)
        {
            var queryBillerForPaymentDetailsRequest = new QueryBillerForPaymentDetailsRequest()
            {
                RefNos = payee.ReferenceValues.Value,
                BilId = payee.Identifier
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<IPayment>()
                    .QueryBillerForPaymentDetails(queryBillerForPaymentDetailsRequest, payee.ReferenceValues.AdditionalValues);

            payee.PopulateFromResponse(response.Content);
        }
    }
}
