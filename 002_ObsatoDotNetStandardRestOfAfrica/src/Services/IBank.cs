/*
 * Declares a single asynchronous lookup that takes a BeneficiaryBankRequest and returns a
 * BankBranchListResponse wrapped in GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
  public interface IBank
  {
    Task<GatewayClientResponse<BankBranchListResponse>> BeneficiaryBank(BeneficiaryBankRequest request);
  }
}
