/*
 * Deserializes a gateway payload into a DTO chosen by the header response id. Ids in the lookup
 * table pick a concrete type regardless of the caller's T, and ids outside it fall back to
 * deserializing straight into T.
 */
using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Extension;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Newtonsoft.Json;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public static class GatewayClientResponseMapper
    {
        /// <summary>
        /// Keys must stay unique: the collection initializer calls Add, so a duplicate id would
        /// throw while the static class initializes and make every mapper call fail. Several ids
        /// may share one type, as ExecuteResponse does.
        /// </summary>
        private static readonly Dictionary<string, Type> _headerResponseCombinations
            = new Dictionary<string, Type>
            {//payHdr resId / payData type
                {"RES0516", typeof(TransferOnceOffValidateResponse)},
                {"RES0517", typeof(TransferOnceOffExecuteResponse)},
                {"RES0116", typeof(VerifyOneTimePasswordResponse)},
                {"RES0505", typeof(PesalinkTransactionExecuteResponse)},
                {"RES0100", typeof(AccountHolderResponse)},
                {"RES0533", typeof(ExecuteResponse)},
                {"RES0563", typeof(ExecuteResponse)},
                {"RES0502", typeof(TransferObsatoExecuteResponse)},
                {"RES0523", typeof(TransferDomesticNotOnObsatoExecuteResponse)},
                {"RES0642", typeof(SubmitOneTimeResponse)},
                {"RES0603", typeof(ConfirmResponse)},
                {"RES0663", typeof(BeneficiarySaveResponse)},
                {"RES0802", typeof(PaymentExecuteResponse)},
                {"RES0148", typeof(ExecuteResponse)},
                {"RES1314", typeof(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay.RegisteredProxyListResponse)},
                {"RES0152", typeof(DebitCardManagementExecuteResponse)},
                {"RES0155", typeof(DebitCardManagementExecuteResponse)},
                {"RES0153", typeof(DebitCardManagementExecuteResponse)},
                {"RES0481", typeof(ExecuteResponse)},
                {"RES0566", typeof(ExecuteResponse)},
                {"RES3004", typeof(MerchantRegistrationResponse)},
                {"RES1323", typeof(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa.PaymentResponse)},
                {"RES1327", typeof(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa.AliasResponse)},
                {"RES0309", typeof(ExecuteResponse)}
            };

        public static T ToGatewayResponseType<T>(string responseIdentifier, object payData) where T : class
        {
            // A null payload returns null rather than throwing, so responses without data still
            // reach the response code check in the creator.
            if (payData != null)
            {
                if (_headerResponseCombinations.ContainsKey(responseIdentifier))
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    // JSON nulls are skipped, so those properties keep their initial values
                    // instead of being set to null.
                    settings.NullValueHandling = NullValueHandling.Ignore;
                    // The as cast yields null when the registered type is not assignable to T; for
                    // example "RES0100" with T as object yields an AccountHolderResponse, but with
                    // an unrelated T it yields null.
                    return JsonConvert.DeserializeObject(payData.ToString(), _headerResponseCombinations[responseIdentifier], settings) as T;
                }
                // Unregistered ids deserialize into T itself through the extension, using the
                // payload's string form as the JSON input.
                return payData.ToString().DeserializeObject<T>();
            }

            return default(T);
        }
    }
}
