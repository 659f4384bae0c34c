// Stand-in for the bank's gateway: the customer's contact details (OP0147) and their change
// (OP0148), confirmed with a one-time password sent to the details as they were. The e-mail
// address and mobile number kept are the ones later codes are sent to.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class ContactDetailsOperations
	{
		public const string EmailFormat = @"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$";
		public const string MobileNumberFormat = @"^0?[1-9][0-9]{8}$";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0147", Retrieve);
			gateway.Handle("OP0148", Update);
		}

		/// <summary>
		/// The countries whose prefixes a mobile number may take (the customer's own first), the
		/// masked details with the patterns a new one must match, and the plain details; the mobile
		/// number without its country prefix.
		/// </summary>
		private static Reply Retrieve(OperationContext context)
		{
			var customer = context.Customer;
			var country = CountryOf(context.State, customer.Mobile);
			return Reply.Success(null, new JObject
			{
				["cntrLst"] = new JArray(context.State.Bank.Countries.OrderBy(item => item != country)
					.Select(item => new JObject { ["cntrCde"] = item.Code, ["cntrNam"] = item.Name })),
				["refLst"] = new JArray(
					new JObject { ["refId"] = "email", ["refLbl"] = "E-mail address", ["refVal"] = MaskEmail(customer.Email), ["format"] = EmailFormat },
					new JObject { ["refId"] = "mobileNo", ["refLbl"] = "Mobile number", ["refVal"] = GatewayFormat.Mask(customer.Mobile), ["format"] = MobileNumberFormat }),
				["mobileNo"] = country == null ? customer.Mobile : customer.Mobile?.Substring(country.Code.Length + 1),
				["email"] = customer.Email
			});
		}

		/// <summary>
		/// Takes email, or prefix with mobileNo (a leading 0 dropped); what is sent must match its
		/// pattern. The change is made once the one-time password comes back.
		/// </summary>
		private static Reply Update(OperationContext context)
		{
			string email = context["email"], prefix = context["prefix"], mobileNo = context["mobileNo"];
			if (email == null && mobileNo == null)
			{
				return Reply.Error("CDT00148", "Please enter the new contact details.");
			}
			if (email != null && !Regex.IsMatch(email, EmailFormat))
			{
				return Reply.Error("CDT00149", "Please enter a valid e-mail address.");
			}
			string mobile = null;
			if (mobileNo != null)
			{
				if (!Regex.IsMatch(mobileNo, MobileNumberFormat) || !context.State.Bank.Countries.Any(country => country.Code == prefix))
				{
					return Reply.Error("CDT00150", "Please enter a valid mobile number with its country code.");
				}
				mobile = "+" + prefix + mobileNo.TrimStart('0');
			}

			var customer = context.Customer;
			return context.HoldForOneTimePassword(customer, () =>
			{
				customer.Email = email ?? customer.Email;
				customer.Mobile = mobile ?? customer.Mobile;
				var reference = OperationContext.NewReference();
				context.RecordActivity("Contact details update", "Successful", reference);
				return Reply.Success(null, new JObject
				{
					["refNo"] = reference,
					["txnMsg"] = email != null ? $"Your e-mail address is now {email}." : $"Your mobile number is now {mobile}."
				});
			});
		}

		/// <summary>
		/// The first letter of the name and the whole domain, e.g. a******@example.com; null when
		/// there is no address.
		/// </summary>
		public static string MaskEmail(string email)
		{
			var at = email?.IndexOf('@') ?? -1;
			return at < 1 ? email : email.Substring(0, 1) + new string('*', at - 1) + email.Substring(at);
		}

		private static Country CountryOf(BankState state, string mobile)
		{
			return state.Bank.Countries.FirstOrDefault(country => mobile != null && mobile.StartsWith("+" + country.Code, StringComparison.Ordinal));
		}
	}
}
