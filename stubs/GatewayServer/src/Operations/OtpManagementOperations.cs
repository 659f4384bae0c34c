// Stand-in for the bank's gateway: how the customer's one-time passwords are sent (OP0145) and
// its change (OP0146): by SMS to the mobile number, or by e-mail once an address is registered.
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class OtpManagementOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0145", Settings);
			gateway.Handle("OP0146", Update);
		}

		/// <summary>
		/// One entry a channel: whether it may be chosen, its name, where it sends, and whether it
		/// is the chosen one.
		/// </summary>
		private static Reply Settings(OperationContext context)
		{
			var customer = context.Customer;
			return Reply.Success(null, new JObject
			{
				["sMS"] = new JObject { ["enabled"] = true, ["label"] = "SMS", ["text"] = "To " + GatewayFormat.Mask(customer.Mobile), ["value"] = !customer.OtpByEmail },
				["email"] = new JObject
				{
					["enabled"] = customer.Email != null,
					["label"] = "E-mail",
					["text"] = customer.Email == null ? "" : "To " + ContactDetailsOperations.MaskEmail(customer.Email),
					["value"] = customer.OtpByEmail
				}
			});
		}

		/// <summary>
		/// option: e for e-mail, s for SMS.
		/// </summary>
		private static Reply Update(OperationContext context)
		{
			var option = context["option"];
			if (option != "e" && option != "s")
			{
				return Reply.Error("OTM00146", "Please choose SMS or e-mail.");
			}
			if (option == "e" && context.Customer.Email == null)
			{
				return Reply.Error("OTM00147", "Please register an e-mail address first.");
			}

			context.Customer.OtpByEmail = option == "e";
			context.RecordActivity("One-time password setting", "Successful", OperationContext.NewReference());
			return Reply.Success(null, new JObject());
		}
	}
}
