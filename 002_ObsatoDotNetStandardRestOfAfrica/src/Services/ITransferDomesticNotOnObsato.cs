/*
 * Declares the asynchronous calls for a domestic transfer to accounts not at Obsato: initialise,
 * select beneficiary and account, validate, execute. Each result is wrapped in
 * GatewayClientResponse, and the types come from the Transfer namespace.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransferDomesticNotOnObsato
	{
		/// <summary>
		/// Takes the transaction type as a plain string, not a request object. Callers must pass a
		/// value the implementation accepts.
		/// </summary>
		Task<GatewayClientResponse<TransferDomesticNotOnObsatoInitialiseResponse>> Initialize(string transactionType);
		/// <summary>
		/// Selects the beneficiary and the source account in one call, whereas the on-Obsato flow
		/// selects only the beneficiary.
		/// </summary>
		Task<GatewayClientResponse<TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountResponse>> SelectBeneficiaryAndFromAccount(TransferDomesticNotOnObsatoSelectBeneficiaryAndFromAccountRequest request);
		Task<GatewayClientResponse<TransferDomesticNotOnObsatoValidateResponse>> Validate(TransferDomesticNotOnObsatoValidateRequest request);
		/// <summary>
		/// Returns a response type of its own, not TransferObsatoExecuteResponse.
		/// </summary>
		Task<GatewayClientResponse<TransferDomesticNotOnObsatoExecuteResponse>> Execute(TransferDomesticNotOnObsatoExecuteRequest request);
	}
}
