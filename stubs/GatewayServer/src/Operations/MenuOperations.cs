// Stand-in for the bank's gateway: the app's menus (OP0657), which the app shows before login too.
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class MenuOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0657", GetMenu, requiresLogin: false);
		}

		/// <summary>
		/// The menus of the seed as they stand: pre-login, post-login left and bottom, and the
		/// explore feed.
		/// </summary>
		private static Reply GetMenu(OperationContext context)
		{
			return Reply.Success(null, context.State.Menus?.DeepClone() ?? new JObject());
		}
	}
}
