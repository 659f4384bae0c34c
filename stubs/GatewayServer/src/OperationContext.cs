// Stand-in for the bank's gateway: what an operation handler gets (the request, its session, the
// bank's state) and what it gives back (the payHdr values and payData).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace GatewayServer
{
	/// <summary>
	/// Answers one operation. It runs under the gateway's lock, so it may read and change the
	/// state freely.
	/// </summary>
	public delegate Reply OperationHandler(OperationContext context);

	public class Reply
	{
		public const string Ok = "00000";

		public string Code { get; set; } = Ok;
		public string Message { get; set; } = "";

		/// <summary>
		/// resId; left null, it becomes RES + the operation's digits.
		/// </summary>
		public string Id { get; set; }

		public JToken Data { get; set; }
		public bool Info { get; set; }
		public bool ForceUpgrade { get; set; }

		public static Reply Success(string id, JToken data)
		{
			return new Reply { Id = id, Data = data };
		}

		public static Reply Error(string code, string message)
		{
			return new Reply { Code = code, Message = message };
		}

		public static Reply SessionExpired()
		{
			return Error("BMB0199", "Your session has expired. Please log in again.");
		}
	}

	public class OperationContext
	{
		public BankGateway Gateway { get; set; }
		public string OperationCode { get; set; }
		public string Language { get; set; }
		public Session Session { get; set; }

		/// <summary>
		/// The request's fields, BMB_* client information included.
		/// </summary>
		public IDictionary<string, string> Parameters { get; set; }

		/// <summary>
		/// Uploaded files by part name (multipart requests only).
		/// </summary>
		public IDictionary<string, byte[]> Files { get; set; }

		public BankState State => Gateway.State;

		public Customer Customer => Session.Customer;

		/// <summary>
		/// A request field, or null when it was not sent.
		/// </summary>
		public string this[string key] => Parameters.TryGetValue(key, out var value) ? value : null;

		/// <summary>
		/// Sends a one-time password to the customer (SendOneTimePassword) and
		/// holds the operation: the reply asks the app for the code (RES0107, or the id given),
		/// and OP0107/OP0101 with the right code runs complete and answers with its reply, whose
		/// resId is by default that of the held operation.
		/// </summary>
		public Reply HoldForOneTimePassword(Customer customer, Func<Reply> complete, string responseId = "RES0107", JObject payload = null)
		{
			var heldOperationCode = OperationCode;
			var challenge = new OneTimePasswordChallenge
			{
				TransactionReference = NewReference(),
				Customer = customer,
				Complete = () =>
				{
					var reply = complete();
					reply.Id = reply.Id ?? "RES" + heldOperationCode.Substring(2);
					return reply;
				}
			};
			Session.Challenges[challenge.TransactionReference] = challenge;
			Session.LatestChallenge = challenge.TransactionReference;
			return Reply.Success(responseId, SendOneTimePassword(challenge, payload ?? new JObject()));
		}

		/// <summary>
		/// Runs complete at once, or, for a customer whose second factor is a one-time password,
		/// once they give it (HoldForOneTimePassword).
		/// </summary>
		public Reply CompleteAfterSecondFactor(Customer customer, Func<Reply> complete)
		{
			return customer.SecondFactor == SecondFactor.OneTimePassword ? HoldForOneTimePassword(customer, complete) : complete();
		}

		/// <summary>
		/// Sends the challenge a new code by SMS, or by e-mail when the customer chose so (printed on
		/// the gateway's output), and writes the code's reference and texts into the payload (a
		/// OneTimePasswordResponse).
		/// </summary>
		public JObject SendOneTimePassword(OneTimePasswordChallenge challenge, JObject payload)
		{
			challenge.Code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
			var customer = challenge.Customer;
			var byEmail = customer.OtpByEmail && customer.Email != null;
			Gateway.Print($"{(byEmail ? "E-mail to " + customer.Email : "SMS to " + customer.Mobile)}: {challenge.Code} is your one-time password (ref {challenge.TransactionReference})");

			payload["txnRefNo"] = challenge.TransactionReference;
			payload["otpPfx"] = "OTP";
			payload["otpHdrLn1"] = "Enter the one-time password";
			payload["otpHdrLn2"] = byEmail ? "sent by e-mail to " + Operations.ContactDetailsOperations.MaskEmail(customer.Email) : "sent by SMS to " + GatewayFormat.Mask(customer.Mobile);
			payload["otpFtr"] = "Did not get it? Ask for a new one.";
			return payload;
		}

		public void RecordActivity(string type, string status, string reference)
		{
			Session.Activities.Add(new SessionActivity { Type = type, Time = DateTime.Now, Status = status, Reference = reference });
		}

		/// <summary>
		/// A new transaction reference number, e.g. TX250512093015123.
		/// </summary>
		public static string NewReference()
		{
			return "TX" + DateTime.Now.ToString("yyMMddHHmmss") + RandomNumberGenerator.GetInt32(0, 1000).ToString("D3");
		}
	}
}
