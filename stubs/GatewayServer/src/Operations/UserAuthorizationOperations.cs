// Stand-in for the bank's gateway: registering for mobile banking, resetting a forgotten password
// and retrieving a forgotten username, before login. Each flow verifies the holder's details,
// sends a one-time password by SMS and checks it, then sets the login or tells the username.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	/// <summary>
	/// A flow under way in a session: whose details were verified, the code sent to them, and
	/// what a registration has chosen so far.
	/// </summary>
	public class PendingUserAuthorization
	{
		public string Flow { get; set; }
		public Customer Customer { get; set; }
		public OneTimePasswordChallenge Challenge { get; set; }
		public bool Confirmed { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
	}

	public static class UserAuthorizationOperations
	{
		private const string Registration = "Registration";
		private const string ForgotPassword = "ForgotPassword";
		private const string ForgotUsername = "ForgotUsername";

		public static void Register(BankGateway gateway)
		{
			// Each flow has its own codes for the details, the code sent and the code confirmed.
			foreach (var (flow, details) in new[] { (Registration, 115), (ForgotPassword, 122), (ForgotUsername, 133) })
			{
				gateway.Handle($"OP{details:D4}", context => VerifyAccountDetails(context, flow), requiresLogin: false);
				gateway.Handle($"OP{details + 1:D4}", context => SendOneTimePassword(context, flow), requiresLogin: false);
				gateway.Handle($"OP{details + 2:D4}", context => ConfirmOneTimePassword(context, flow), requiresLogin: false);
			}

			gateway.Handle("OP0118", CheckUsername, requiresLogin: false);
			gateway.Handle("OP0119", SetPassword, requiresLogin: false);
			gateway.Handle("OP0120", SetSecurityQuestionsAnswers, requiresLogin: false);
			gateway.Handle("OP0125", CreatePassword, requiresLogin: false);
			gateway.Handle("OP9901", ListBranches, requiresLogin: false);
		}

		/// <summary>
		/// The holder whose ID, date of birth and account (with its branch, when sent) or card
		/// (the last six digits) match; a business holder only through the business details
		/// (userType CORPORATE). A registration is for a holder without a login, a recovery for
		/// one with a login.
		/// </summary>
		private static Reply VerifyAccountDetails(OperationContext context, string flow)
		{
			context.Session.UserAuthorization = null;
			var number = context["cardNum"]?.Trim() ?? "";
			var branch = context["brchCd"];
			var customer = context.State.Customers.FirstOrDefault(candidate =>
				candidate.IdType == context["idTyp"]
				&& string.Equals(candidate.IdNumber, context["idNum"]?.Trim(), StringComparison.OrdinalIgnoreCase)
				&& candidate.DateOfBirth == context["dateOfBirth"]
				&& (context["userType"] == "CORPORATE") == (candidate.UserType == "B")
				&& candidate.Accounts.Any(account => context["cardTyp"] == "CRD"
					? number.Length == 6 && account.CardNumber != null && account.CardNumber.EndsWith(number)
					: account.Number == number && (branch == null || account.BranchCode == branch)));

			if (customer == null)
			{
				return Reply.Error("UAU00101", "The details you entered do not match our records. Please check them and try again.");
			}

			if (flow == Registration && customer.Username != null)
			{
				return Reply.Error("UAU00102", "You are already registered for mobile banking. Log in, or use Forgot username or password.");
			}

			if (flow != Registration && customer.Username == null)
			{
				return Reply.Error("UAU00103", "You are not registered for mobile banking yet. Please register first.");
			}

			context.Session.UserAuthorization = new PendingUserAuthorization { Flow = flow, Customer = customer };
			var names = customer.FullName.Split(' ');
			return Reply.Success(null, new JObject
			{
				["firstName"] = names[0],
				["lastName"] = names[names.Length - 1],
				["mobileNum"] = customer.Mobile,
				["maskedMobNum"] = GatewayFormat.Mask(customer.Mobile)
			});
		}

		/// <summary>
		/// Sends the verified holder a code by SMS; asked again, it sends a new one.
		/// </summary>
		private static Reply SendOneTimePassword(OperationContext context, string flow)
		{
			var pending = Pending(context, flow);
			if (pending == null)
			{
				return NothingPending();
			}

			pending.Challenge = pending.Challenge ?? new OneTimePasswordChallenge { TransactionReference = OperationContext.NewReference(), Customer = pending.Customer };
			return Reply.Success(null, context.SendOneTimePassword(pending.Challenge, new JObject()));
		}

		/// <summary>
		/// A right code confirms the flow; a username retrieval ends here, answering with the
		/// username. A wrong code may be tried again.
		/// </summary>
		private static Reply ConfirmOneTimePassword(OperationContext context, string flow)
		{
			var pending = Pending(context, flow);
			if (pending?.Challenge == null)
			{
				return NothingPending();
			}

			if (pending.Challenge.Code != context["otp"]?.Trim())
			{
				return Reply.Error("ATH00105", "The one-time password you entered is incorrect. Please try again.");
			}

			pending.Confirmed = true;
			if (flow == ForgotUsername)
			{
				context.Session.UserAuthorization = null;
				return Reply.Success(null, new JObject { ["loginName"] = pending.Customer.Username });
			}

			return Reply.Success(null, new JObject { ["validOtp"] = true });
		}

		private static Reply CheckUsername(OperationContext context)
		{
			var pending = Confirmed(context, Registration);
			if (pending == null)
			{
				return NothingPending();
			}

			var username = context["userNm"]?.Trim();
			if (context.State.FindCustomer(username) != null)
			{
				return Reply.Error("UAU00105", "This username is already taken. Please choose another one.");
			}

			pending.Username = username;
			return Reply.Success(null, new JObject { ["userNm"] = username });
		}

		/// <summary>
		/// Keeps the registration's password and answers with the security questions to answer;
		/// the login is set once they are answered.
		/// </summary>
		private static Reply SetPassword(OperationContext context)
		{
			var pending = Confirmed(context, Registration);
			if (pending?.Username == null || !string.Equals(pending.Username, context["userNm"]?.Trim(), StringComparison.OrdinalIgnoreCase))
			{
				return NothingPending();
			}

			pending.Password = context["pwd"];
			return Reply.Success(null, new JObject
			{
				["registerationQuestionModelList"] = new JArray(context.State.SecurityQuestions.Select((question, index) => new JObject
				{
					["questionID"] = index + 1,
					["questionText"] = question
				})),
				["txnMsg"] = ""
			});
		}

		/// <summary>
		/// secQuesAns is "id:answer" pairs joined by ";" (at least three). The registration is
		/// then complete: the holder logs in with the new username and password, and the first
		/// answer becomes the security question the login may ask.
		/// </summary>
		private static Reply SetSecurityQuestionsAnswers(OperationContext context)
		{
			var pending = Confirmed(context, Registration);
			if (pending?.Password == null)
			{
				return NothingPending();
			}

			var answers = new List<(string Question, string Answer)>();
			foreach (var pair in (context["secQuesAns"] ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
			{
				var parts = pair.Split(':', 2);
				if (parts.Length == 2 && int.TryParse(parts[0], out var id) && id >= 1 && id <= context.State.SecurityQuestions.Count && parts[1].Trim() != "")
				{
					answers.Add((context.State.SecurityQuestions[id - 1], parts[1].Trim()));
				}
			}

			if (answers.Count < 3)
			{
				return Reply.Error("UAU00106", "Please answer at least three security questions.");
			}

			var customer = pending.Customer;
			customer.Username = pending.Username;
			customer.Password = pending.Password;
			(customer.SecurityQuestion, customer.SecurityAnswer) = answers[0];
			context.Session.UserAuthorization = null;
			return Reply.Success(null, new JObject { ["txnMsg"] = "You are registered for mobile banking. Log in with your new username and password." });
		}

		/// <summary>
		/// The new password of a confirmed password reset replaces the old one.
		/// </summary>
		private static Reply CreatePassword(OperationContext context)
		{
			// A merchant's owner sends OP0125 with merchantUserId to reset a cashier's password.
			if (context["merchantUserId"] != null)
			{
				return MerchantManagementOperations.ResetCashierPassword(context);
			}

			var pending = Confirmed(context, ForgotPassword);
			if (pending == null || string.IsNullOrEmpty(context["password"]))
			{
				return NothingPending();
			}

			pending.Customer.Password = context["password"];
			context.Session.UserAuthorization = null;
			return Reply.Success(null, new JObject { ["txnMsg"] = "Your password has been reset. Log in with your new password." });
		}

		/// <summary>
		/// The bank's own branches, which a business holder picks theirs from.
		/// </summary>
		private static Reply ListBranches(OperationContext context)
		{
			var bank = context.State.Bank;
			return Reply.Success(null, new JObject
			{
				["brnLst"] = new JArray(bank.Branches.Select(branch => new JObject
				{
					["bnkNam"] = bank.Name,
					["swftCde"] = bank.SwiftCode,
					["cnt"] = bank.CountryCode,
					["cty"] = branch.City,
					["brnNam"] = branch.Name,
					["brnCde"] = branch.Code,
					["add"] = branch.Address
				}))
			});
		}

		private static PendingUserAuthorization Pending(OperationContext context, string flow)
		{
			var pending = context.Session.UserAuthorization;
			return pending?.Flow == flow ? pending : null;
		}

		private static PendingUserAuthorization Confirmed(OperationContext context, string flow)
		{
			var pending = Pending(context, flow);
			return pending?.Confirmed == true ? pending : null;
		}

		private static Reply NothingPending()
		{
			return Reply.Error("UAU00104", "This step cannot be done now. Please start again from the login page.");
		}
	}
}
