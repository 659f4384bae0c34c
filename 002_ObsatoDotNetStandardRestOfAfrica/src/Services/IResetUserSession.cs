/*
 * Declares a single asynchronous call with no arguments that extends the current user session.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserSessionReset;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IResetUserSession
	{
		Task<GatewayClientResponse<UserSessionResetResponse>> ExtendSession();
	}
}
