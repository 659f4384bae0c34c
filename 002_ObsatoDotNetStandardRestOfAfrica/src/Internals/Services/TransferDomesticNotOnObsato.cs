/*
 * Runs a four-step transfer flow: initialise, select beneficiary and source account, validate, and
 * execute. The gateway operation codes for these steps depend on the transaction type and the bank
 * SWIFT code. Initialize picks one of three sets of four codes and stores them in _opcodes, and
 * each later step sends the code at its own index, 1 to 3. Every step passes its parameters
 * through GatewayClientInformation.IncludeInformation and sends them via RequestManager with Key
 * encryption each way to the environment URL. Initialize must therefore be called first on an
 * instance, and calling it again replaces the set used by later steps.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class TransferDomesticNotOnObsato : ServiceBase, ITransferDomesticNotOnObsato
    {
        /// <summary>
        /// Set only by Initialize and null until then, so any other step called first throws a
        /// NullReferenceException when it indexes the list.
        /// </summary>
        private List<string> _opcodes;
        public TransferDomesticNotOnObsato(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment)
            : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {
        }

        public Task<GatewayClientResponse<TransferDomesticNotOnObsatoInitialiseResponse>> Initialize(string transactionType)
        {
            _opcodes = new List<string>();
            var @params = new Dictionary<string, string>();
            // The string == comparisons are exact and case-sensitive. "RT" with the first SWIFT
            // code gives OP0671 to OP0674, and "INT2" with the second gives OP0570 to OP0573. Any
            // other pair, including a null transactionType, falls back to OP0520 to OP0523; for
            // example, "RT" with a different SWIFT code uses the fallback set.
            if (transactionType == "RT" && StateGatewayClient.BankSwiftCode == "BARCGHAC")
            {
                _opcodes.Add("OP0671");
                _opcodes.Add("OP0672");
                _opcodes.Add("OP0673");
                _opcodes.Add("OP0674");
            }
            else if (transactionType == "INT2" && StateGatewayClient.BankSwiftCode == "BARCTZTZ")
            {
                _opcodes.Add("OP0570");
                _opcodes.Add("OP0571");
                _opcodes.Add("OP0572");
                _opcodes.Add("OP0573");
            }
            else
            {
                _opcodes.Add("OP0520");
                _opcodes.Add("OP0521");
                _opcodes.Add("OP0522");
                _opcodes.Add("OP0523"); 
            }
            GatewayClientInformation.IncludeInformation(@params);
            // Index 0 holds the initialise code of whichever set was chosen above.
            return RequestManager.SendRequest<TransferDomesticNotOnObsatoInitialiseResponse>(
                _opcodes[0],
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountResponse>> SelectBeneficiaryAndFromAccount(TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            // Index 1 comes from the set chosen by the most recent Initialize call on this same
            // instance.
            return RequestManager.SendRequest<TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountResponse>(
                _opcodes[1],
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransferDomesticNotOnObsatoValidateResponse>> Validate(TransferDomesticNotOnObsatoValidateRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferDomesticNotOnObsatoValidateResponse>(
                _opcodes[2],
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransferDomesticNotOnObsatoExecuteResponse>> Execute(TransferDomesticNotOnObsatoExecuteRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            // Index 3 is the last code in each set; each of the three branches adds exactly four
            // codes, so this index always exists once Initialize has run.
            return RequestManager.SendRequest<TransferDomesticNotOnObsatoExecuteResponse>(
                _opcodes[3],
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }
    }
}
