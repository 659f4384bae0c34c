// Stand-in for the bank's gateway: the employers the bank knows, looked up by name (OP0461).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class EmployerOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0461", EmployerList);
		}

		/// <summary>
		/// The employers whose name contains employerNm, whatever its case; an empty list when
		/// none does.
		/// </summary>
		private static Reply EmployerList(OperationContext context)
		{
			var name = context["employerNm"]?.Trim() ?? "";
			return Reply.Success(null, new JObject
			{
				["empLst"] = new JArray(context.State.Employers
					.Where(employer => employer.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
					.Select(employer => new JObject { ["employerNm"] = employer.Name, ["employerID"] = employer.Id }))
			});
		}
	}
}
