// Stand-in for the bank's gateway: payments of a business account that wait for a second
// approver (OP0700 list, OP0702 detail, OP0703 approve or reject). Approving asks for a one-time
// password and then makes the payment; rejecting drops it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class TransactionAuthorisationOperations
	{
		public const string Pending = "PendingAuthorization";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0700", List);
			gateway.Handle("OP0702", Detail);
			gateway.Handle("OP0703", Action);
		}

		/// <summary>
		/// The customer's payments in the status asked for (PendingAuthorization, Authorized,
		/// Rejected), as TransactionAuthorisationListResponse.txLst.
		/// </summary>
		private static Reply List(OperationContext context)
		{
			var transactions = context.Customer.PendingTransactions.Where(transaction => transaction.Status == context["status"]);
			return Reply.Success(null, new JObject
			{
				["txLst"] = new JArray(transactions.Select(transaction => new JObject
				{
					["txNum"] = transaction.Reference,
					["benNm"] = transaction.BeneficiaryName,
					["txDt"] = GatewayFormat.DateTime(transaction.Date),
					["txnType"] = transaction.Type,
					["accNo"] = transaction.FromAccount,
					["txnAmt"] = GatewayFormat.Money(transaction.Currency, transaction.Amount),
					["status"] = transaction.Status,
					["apprNeeded"] = transaction.ApprovalsNeeded,
					["apprDone"] = transaction.Approvals.Count,
					["note"] = transaction.Description
				}))
			});
		}

		private static Reply Detail(OperationContext context)
		{
			var transaction = Find(context, context["txnRef"]);
			if (transaction == null)
			{
				return NotFound();
			}

			var account = FromAccount(context, transaction);
			var initiated = GatewayFormat.DateTime(transaction.Date);
			return Reply.Success(null, new JObject
			{
				["txnAmt"] = GatewayFormat.Money(transaction.Currency, transaction.Amount),
				["approvalPlan"] = new JObject
				{
					["approvalPlanList"] = new JArray(transaction.Approvals.Select(approval => new JObject
					{
						["actionBy"] = approval.By,
						["actionDate"] = GatewayFormat.DateTime(approval.Date),
						["status"] = approval.Status,
						["comment"] = approval.Comment,
						["authorizerName"] = approval.By
					})),
					["apprNeeded"] = transaction.ApprovalsNeeded,
					["apprDone"] = transaction.Approvals.Count,
					["initiatedDate"] = initiated,
					["initiatedBy"] = transaction.InitiatedBy
				},
				["fromAcct"] = new JObject
				{
					["actNo"] = account.Number,
					["mkdActNo"] = GatewayFormat.Mask(account.Number),
					["prdTyp"] = account.Description,
					["curr"] = account.Currency,
					["avlbBal"] = GatewayFormat.Money(account.Currency, account.AvailableBalance)
				},
				["benActNo"] = transaction.BeneficiaryAccount,
				["benNm"] = transaction.BeneficiaryName,
				["txnRefNo"] = transaction.Reference,
				["txnType"] = transaction.Type,
				["payDesc"] = transaction.Description,
				["txnDt"] = initiated,
				["stat"] = transaction.Status,
				["benRef"] = transaction.BeneficiaryReference,
				["initiatedBy"] = transaction.InitiatedBy,
				// Only an authorising user acts, and only while the payment waits.
				["approvalEligible"] = transaction.Status == Pending && context.Customer.UserRole == "AUS"
			});
		}

		/// <summary>
		/// action "approve" holds for a one-time password and then pays; "reject" drops the
		/// payment at once, with the remarks as its note.
		/// </summary>
		private static Reply Action(OperationContext context)
		{
			var customer = context.Customer;
			var transaction = Find(context, context["txnRefNo"]);
			if (transaction == null || transaction.Status != Pending || customer.UserRole != "AUS")
			{
				return NotFound();
			}

			switch (context["action"])
			{
				case "approve":
					return context.HoldForOneTimePassword(customer, () => Approve(context, transaction));

				case "reject":
					transaction.Status = "Rejected";
					transaction.Approvals.Add(new Approval { By = customer.FullName, Date = DateTime.Now, Status = "Rejected", Comment = context["remarks"] });
					context.RecordActivity("Transaction declined", "Successful", transaction.Reference);
					return Decided(transaction, $"The payment of {Amount(transaction)} to {transaction.BeneficiaryName} was declined.", context["remarks"]);

				default:
					return Reply.Error("TXA00702", "This action is not available.");
			}
		}

		/// <summary>
		/// The approver's approval is the last one, so the payment is made: the account is
		/// debited and, when the beneficiary banks here, that account is credited.
		/// </summary>
		private static Reply Approve(OperationContext context, PendingTransaction transaction)
		{
			var account = FromAccount(context, transaction);
			if (transaction.Status != Pending)
			{
				return NotFound();
			}

			if (account.AvailableBalance < transaction.Amount)
			{
				return Reply.Error("TXA00703", "The account's available balance is too low for this payment.");
			}

			transaction.Approvals.Add(new Approval { By = context.Customer.FullName, Date = DateTime.Now, Status = "Approved" });
			context.RecordActivity("Transaction approved", "Successful", transaction.Reference);
			transaction.Status = "Authorized";
			account.Balance -= transaction.Amount;
			account.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"{transaction.BeneficiaryName} {transaction.Description}", Amount = -transaction.Amount, Reference = transaction.Reference });
			var beneficiary = context.State.Customers.SelectMany(customer => customer.Accounts).FirstOrDefault(other => other.Number == transaction.BeneficiaryAccount);
			if (beneficiary != null)
			{
				beneficiary.Balance += transaction.Amount;
				beneficiary.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"{context.Customer.FullName} {transaction.BeneficiaryReference}".Trim(), Amount = transaction.Amount, Reference = transaction.Reference });
			}

			return Decided(transaction, $"{Amount(transaction)} was paid to {transaction.BeneficiaryName}.", "");
		}

		private static Reply Decided(PendingTransaction transaction, string message, string note)
		{
			return Reply.Success(null, new JObject
			{
				["tnsfrDte"] = GatewayFormat.DateTime(DateTime.Now),
				["txnRefNo"] = transaction.Reference,
				["txnMsg"] = message,
				["note"] = note
			});
		}

		private static PendingTransaction Find(OperationContext context, string reference)
		{
			return context.Customer.PendingTransactions.FirstOrDefault(transaction => transaction.Reference == reference);
		}

		private static BankAccount FromAccount(OperationContext context, PendingTransaction transaction)
		{
			return context.Customer.Accounts.First(account => account.Number == transaction.FromAccount);
		}

		private static string Amount(PendingTransaction transaction)
		{
			return $"{transaction.Currency} {transaction.Amount.ToString("#,0.00", CultureInfo.InvariantCulture)}";
		}

		private static Reply NotFound()
		{
			return Reply.Error("TXA00701", "This transaction is no longer waiting for your approval.");
		}
	}

	/// <summary>
	/// A payment from one of the customer's accounts made by another user of the business (whose
	/// approval is the first in Approvals); the customer's approval is the last one it needs.
	/// </summary>
	public class PendingTransaction
	{
		public string Reference { get; set; }
		public string Type { get; set; }
		public string FromAccount { get; set; }
		public string Currency { get; set; }
		public decimal Amount { get; set; }
		public string BeneficiaryName { get; set; }
		public string BeneficiaryAccount { get; set; }
		public string BeneficiaryReference { get; set; }
		public string Description { get; set; }
		public DateTime Date { get; set; }
		public string InitiatedBy { get; set; }
		public int ApprovalsNeeded { get; set; }
		public string Status { get; set; } = TransactionAuthorisationOperations.Pending;
		public List<Approval> Approvals { get; set; } = new List<Approval>();
	}

	public class Approval
	{
		public string By { get; set; }
		public DateTime Date { get; set; }
		public string Status { get; set; }
		public string Comment { get; set; }
	}
}
