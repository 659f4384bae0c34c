/*
 * Turns a decrypted gateway reply into a typed client response or an exception. The bytes become
 * text, are URL-unescaped and parsed as JSON into a header and payload; a force-upgrade flag
 * throws first, the payload is mapped to a DTO by the header's response id, and the response code
 * then passes, raises a notification or throws. Create builds the response and derives its type
 * from the id, and is reused when a one-time password flow replaces a response.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Extension;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway.Dto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Newtonsoft.Json.Linq;
using System;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public static class GatewayClientResponseCreator
    {
        public static GatewayClientResponse<T> CreateGatewayClientResponse<T>(byte[] decryptedResponse) where T : class
        {
            var unencryptedResponse = JObject.Parse(Uri.UnescapeDataString(decryptedResponse.GetString())).DeserializeObject<GatewayClientUnencryptedResponse>();

            var responseHeader = unencryptedResponse.payHdr;

            // Checked before mapping and before the response code, so a forced upgrade wins
            // whatever code the header carries.
            if (responseHeader.FrcUp)
            {
                throw new ForceUpgradeException(responseHeader.ResMsg, false, null);
            }

            // Mapping runs before the code check, so a payload that fails to deserialize raises
            // that error ahead of any code-specific exception.
            var gatewayClientResponse = GatewayClientResponseMapper.ToGatewayResponseType<T>(responseHeader.ResId, unencryptedResponse.payData);

            ProcessResponseCode(responseHeader.ResCde, responseHeader.ResMsg, responseHeader.Info);

            // Reached only for codes that ProcessResponseCode lets through, which is why
            // IsSuccessful is set to true here.
            return Create(responseHeader.ResCde, responseHeader.ResMsg, responseHeader.ResId, true, responseHeader.Info, gatewayClientResponse);
        }

        public static GatewayClientResponse<T> Create<T>(string code, string message, string id, bool isSuccessful, bool isInfo, T jObject)
        {
            var response = new GatewayClientResponse<T>
            {
                Code = code,
                Message = message,
                Id = id,
                Content = jObject,
                IsInfo = isInfo,
                IsSuccessful = isSuccessful
            };

            // Must run after Id is assigned, since the type is looked up from it.
            response.SetGatewayClientResponseType();

            return response;
        }

        private static void ProcessResponseCode(string responseCode, string responseMessage, bool isInfo)
        {
            // "00000" returns with no side effect; the three codes in the next branch raise a
            // General notification and also return, so the caller still gets a successful
            // response; every code not listed falls through to GatewayException.
            if (responseCode == "00000")
            {
            }
            else if (responseCode == "00001" || responseCode == "BMBNS09913" || responseCode == "BMBNS09914")
            {
                StateGatewayClient.RaiseEvent(new EventArgsGatewayNotification(responseMessage));
            }
            else if (responseCode == "BPY00612")
            {
                throw new TransactionExpiredException(responseMessage, isInfo, null);
            }
            else if (responseCode == "BMB0199" || responseCode == "ATH00115")
            {
                throw new SessionExpiredException(responseMessage, isInfo, null);
            }
            else if (responseCode == "SEC03000")
            {
                throw new RegistrationException(responseMessage, isInfo, null);
            }
            else if (responseCode == "BMB09913")
            {
                throw new BeneficiarySaveException(responseMessage, isInfo, null);
            }
            else if (responseCode == "ASM00200")
            {
                throw new ASMException(responseMessage, isInfo, null);
            }
            else if (responseCode == "ATH00141")
            {
                throw new BiometricLoginException(responseMessage, isInfo, null);
            }
            else if (responseCode == "RETRIEVE_DEBIT_CARDS_FAILED")
            {
                throw new NoDebitCardsException(responseMessage, isInfo, null);
            }
            else
            {
                throw new GatewayException(responseMessage, isInfo, null);
            }
        }
    }
}
