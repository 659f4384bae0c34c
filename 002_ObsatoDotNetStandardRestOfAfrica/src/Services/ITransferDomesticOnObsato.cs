/*
 * Declares the asynchronous calls for a domestic transfer within Obsato: initialise, select
 * beneficiary, validate, execute.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransferDomesticOnObsato
	{
		/// <summary>
		/// Takes no arguments, unlike the not-on-Obsato Initialize, which needs a transaction type.
		/// </summary>
		Task<GatewayClientResponse<TransferDomesticOnObsatoInitialiseResponse>> Initialize();
		/// <summary>
		/// Picks only the beneficiary. No source account is chosen at this step.
		/// </summary>
		Task<GatewayClientResponse<TransferDomesticOnObsatoSelectBeneficiaryResponse>> SelectBeneficiary(TransferDomesticOnObsatoSelectBeneficiaryRequest request);
		Task<GatewayClientResponse<TransferDomesticOnObsatoValidateResponse>> Validate(TransferDomesticOnObsatoValidateRequest request);
		/// <summary>
		/// Returns TransferObsatoExecuteResponse, not a type named after this flow.
		/// </summary>
		Task<GatewayClientResponse<TransferObsatoExecuteResponse>> Execute(TransferDomesticOnObsatoExecuteRequest request);
	}
}
