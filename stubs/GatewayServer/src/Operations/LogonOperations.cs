// Stand-in for the bank's gateway: the operations of a session (handshake, keep-alive, login with
// its second factor, logout) and the generic one-time password check OP0107 and resend OP0103.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class LogonOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0001", Handshake, requiresLogin: false);
			gateway.Handle("OP0002", context => Reply.Success(null, new JObject()), requiresLogin: false);
			gateway.Handle("OP0100", Login, requiresLogin: false);
			gateway.Handle("OP0101", ConfirmOneTimePassword, requiresLogin: false);
			gateway.Handle("OP0102", VerifySecurityAnswer, requiresLogin: false);
			gateway.Handle("OP0106", AcceptTermsAndConditions, requiresLogin: false);
			gateway.Handle("OP0107", ConfirmOneTimePassword, requiresLogin: false);
			gateway.Handle("OP0103", ResendOneTimePassword, requiresLogin: false);
			gateway.Handle("OP0104", Logout);
			gateway.Handle("OP0130", RegisterFingerprint);
		}

		/// <summary>
		/// The session itself is made by the gateway from imei; the answer is empty.
		/// </summary>
		private static Reply Handshake(OperationContext context)
		{
			return Reply.Success(null, new JObject());
		}

		private static Reply Login(OperationContext context)
		{
			var customer = context.State.FindCustomer(context["usrNam"]);
			context.Session.Customer = null;
			context.Session.PendingCustomer = null;

			if (customer == null || customer.Password != context["pass"])
			{
				if (customer != null)
				{
					customer.LastFailedLogin = DateTime.Now;
				}

				return Reply.Error("ATH00101", "The username or password you entered is incorrect.");
			}

			var cashier = context.State.MerchantOfCashier(customer.Username)?.Cashiers.First(item => string.Equals(item.Username, customer.Username, StringComparison.OrdinalIgnoreCase));
			if (cashier != null && cashier.Status != MerchantManagementOperations.Active)
			{
				return Reply.Error("ATH00107", "This cashier profile is not active. Please ask the merchant to activate it.");
			}

			switch (customer.SecondFactor)
			{
				case SecondFactor.OneTimePassword:
					context.Session.PendingCustomer = customer;
					return context.HoldForOneTimePassword(customer, () => CompleteLogin(context, customer), "RES0101");

				case SecondFactor.SecurityQuestion:
					context.Session.PendingCustomer = customer;
					return Reply.Success("RES0102", new JObject { ["sqaQues"] = customer.SecurityQuestion });

				case SecondFactor.TermsAndConditions when !customer.TermsAccepted:
					context.Session.PendingCustomer = customer;
					return Reply.Success("RES0106", new JObject { ["termsAnCond"] = context.State.TermsAndConditions });

				default:
					return CompleteLogin(context, customer);
			}
		}

		/// <summary>
		/// OP0101 (login) and OP0107 (any held operation): the code of the challenge named by
		/// txnRefNo, or of the latest one when none is named. A right code runs the held
		/// operation and answers with its reply; a wrong one may be tried again.
		/// </summary>
		private static Reply ConfirmOneTimePassword(OperationContext context)
		{
			var reference = context["txnRefNo"] ?? context.Session.LatestChallenge;
			if (reference == null || !context.Session.Challenges.TryGetValue(reference, out var challenge))
			{
				return Reply.Error("ATH00106", "There is no one-time password request to confirm. Please start again.");
			}

			if (challenge.Code != context["otp"]?.Trim())
			{
				return Reply.Error("ATH00105", "The one-time password you entered is incorrect. Please try again.");
			}

			context.Session.Challenges.Remove(reference);
			return challenge.Complete();
		}

		/// <summary>
		/// OP0103: a new code for the session's latest challenge, which keeps its reference and
		/// the operation it holds; the earlier code no longer counts.
		/// </summary>
		private static Reply ResendOneTimePassword(OperationContext context)
		{
			var reference = context.Session.LatestChallenge;
			if (reference == null || !context.Session.Challenges.TryGetValue(reference, out var challenge))
			{
				return Reply.Error("ATH00106", "There is no one-time password request to confirm. Please start again.");
			}

			return Reply.Success(null, context.SendOneTimePassword(challenge, new JObject()));
		}

		private static Reply VerifySecurityAnswer(OperationContext context)
		{
			var customer = context.Session.PendingCustomer;
			if (customer == null || customer.SecondFactor != SecondFactor.SecurityQuestion)
			{
				return Reply.Error("ATH00104", "There is no sign-in waiting for this step. Please log in again.");
			}

			if (!string.Equals(customer.SecurityAnswer?.Trim(), context["sqa"]?.Trim(), StringComparison.OrdinalIgnoreCase))
			{
				return Reply.Error("ATH00103", "The answer you entered is incorrect. Please try again.");
			}

			return CompleteLogin(context, customer);
		}

		private static Reply AcceptTermsAndConditions(OperationContext context)
		{
			var customer = context.Session.PendingCustomer;
			if (customer == null || customer.SecondFactor != SecondFactor.TermsAndConditions)
			{
				return Reply.Error("ATH00104", "There is no sign-in waiting for this step. Please log in again.");
			}

			customer.TermsAccepted = true;
			return CompleteLogin(context, customer);
		}

		/// <summary>
		/// Signs the customer in and answers RES0100 with the portfolio. RES0101, RES0102 and
		/// RES0106 mean that a second factor is still owed, so a completed login never uses them.
		/// </summary>
		private static Reply CompleteLogin(OperationContext context, Customer customer)
		{
			var session = context.Session;
			var previousLogin = customer.LastLogin;
			session.PendingCustomer = null;
			session.Customer = customer;
			session.LoginTime = DateTime.Now;
			session.Activities.Clear();
			customer.LastLogin = session.LoginTime;
			context.RecordActivity("Login", "Successful", OperationContext.NewReference());

			var payload = AccountHolder(context.State, customer);
			payload["custProf"]["lastLgnTm"] = GatewayFormat.DateTime(previousLogin);
			return Reply.Success("RES0100", payload);
		}

		/// <summary>
		/// The customer's portfolio as AccountHolderResponse carries it: profile, accounts and
		/// menus.
		/// </summary>
		public static JObject AccountHolder(BankState state, Customer customer)
		{
			var payload = new JObject
			{
				["custProf"] = new JObject
				{
					["custNam"] = customer.Name,
					["custFullNam"] = customer.FullName,
					["lastLgnTm"] = GatewayFormat.DateTime(customer.LastLogin),
					["unrdMsgCnt"] = "0",
					["lastFlLgnTm"] = GatewayFormat.DateTime(customer.LastFailedLogin)
				},
				["custActs"] = new JArray(customer.Accounts.Select(account => GatewayFormat.Account(account, customer.FullName))),
				["menuLst"] = state.Menus?.DeepClone(),
				["fingerprintRegistered"] = customer.FingerprintRegistered,
				["userTyp"] = customer.UserType,
				["purposeAcct"] = PurposeAccountOperations.Summary(state, customer)
			};
			if (customer.UserRole != null)
			{
				payload["userRole"] = customer.UserRole;
			}

			return payload;
		}

		/// <summary>
		/// OP0130: txnTyp DEVICE_REG keeps the phone's device secret for biometric sign-in of the
		/// signed-in customer; DEVICE_DEREG removes it.
		/// </summary>
		private static Reply RegisterFingerprint(OperationContext context)
		{
			var customer = context.Customer;
			if (!string.Equals(customer.Username, context["usrNam"], StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(context["deviceSecret"]))
			{
				return Reply.Error("ATH00130", "Biometric sign-in can only be set up for the user who is logged in.");
			}

			var register = context["txnTyp"] == "DEVICE_REG";
			customer.FingerprintRegistered = register;
			customer.DeviceSecret = register ? context["deviceSecret"] : null;
			context.RecordActivity(register ? "Biometric sign-in on" : "Biometric sign-in off", "Successful", OperationContext.NewReference());
			return Reply.Success(null, new JObject { ["txnMsg"] = register ? "Biometric sign-in is on for this phone." : "Biometric sign-in is off for this phone." });
		}

		private static Reply Logout(OperationContext context)
		{
			var session = context.Session;
			var logoutTime = DateTime.Now;
			var duration = logoutTime - session.LoginTime;
			var payload = new JObject
			{
				["lgnTm"] = GatewayFormat.DateTime(session.LoginTime),
				["lgtTm"] = GatewayFormat.DateTime(logoutTime),
				["durHrs"] = ((int)duration.TotalHours).ToString(),
				["durMins"] = duration.Minutes.ToString(),
				["durSecs"] = duration.Seconds.ToString(),
				["ssnActvLst"] = new JArray(session.Activities.Select(activity => new JObject
				{
					["txnTyp"] = activity.Type,
					["txnTm"] = GatewayFormat.DateTime(activity.Time),
					["sta"] = activity.Status,
					["refNo"] = activity.Reference
				}))
			};

			session.Customer = null;
			session.Activities.Clear();
			session.Challenges.Clear();
			return Reply.Success(null, payload);
		}
	}
}
