/*
 * Declares two asynchronous calls: fetching the accounts for QR codes and generating a QR code.
 * Each result is wrapped in GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRCodeGeneration;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IQRCodeGeneration
	{
		Task<GatewayClientResponse<QRAccountsListResponse>> GetQRAccountsList();
		Task<GatewayClientResponse<QRCodeGenerateResponse>> GenerateQRCode(QRCodeGenerateRequest request);
	}
}
