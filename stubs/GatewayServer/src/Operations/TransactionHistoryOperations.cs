// Stand-in for the bank's gateway: the customer's payment history (OP0221, filtered by
// transaction type and recipient) and one payment's details (OP0222). The history is read from
// what the bank holds: each debit on the customer's accounts with its reference (a transfer
// between two of them, a payment approved in the run, the seeded ones), and the payments from
// the customer's accounts that wait for an approval or were declined.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class TransactionHistoryOperations
	{
		public const string AllTypes = "ALL";
		public const string Success = "Success";

		/// <summary>
		/// The transaction types the history filters by (typKey, typLabl); a payment waiting for
		/// an approval names its type by the label.
		/// </summary>
		public static readonly (string Key, string Label)[] Types =
		{
			(AllTypes, "All transactions"),
			("OAC", "Transfer between my accounts"),
			("IT", "Transfer within the bank"),
			("IAC", "Domestic transfer"),
			("BP", "Bill payment"),
			("PA", "Airtime"),
			("CARD", "Card payment"),
			(CardPaymentOperations.HistoryType, "Credit card payment"),
			(QRPaymentOperations.QRPaymentType, "QR payment"),
			(PesalinkOperations.HistoryType, "PesaLink")
		};

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0221", History);
			gateway.Handle("OP0222", Details);
		}

		/// <summary>
		/// The payments of the type txTyp (all when empty) to the recipient ben (all when empty),
		/// newest first, with the types and every recipient of the history to filter by.
		/// </summary>
		private static Reply History(OperationContext context)
		{
			if (context["txTyp"] == MerchantManagementOperations.QRPaymentType)
			{
				return MerchantManagementOperations.History(context);
			}

			var entries = Entries(context.State, context.Customer);
			var type = string.IsNullOrEmpty(context["txTyp"]) ? AllTypes : context["txTyp"];
			var recipient = context["ben"];
			return Reply.Success(null, new JObject
			{
				["txTypLst"] = new JArray(Types.Select(item => new JObject { ["typKey"] = item.Key, ["typLabl"] = item.Label })),
				["typSel"] = type,
				["benLbl"] = "Recipient",
				["benLst"] = new JArray(entries.Select(entry => entry.Beneficiary).Distinct().OrderBy(name => name).Select(name => new JObject { ["benNm"] = name })),
				["txLst"] = new JArray(entries
					.Where(entry => (type == AllTypes || entry.Type == type) && (string.IsNullOrEmpty(recipient) || entry.Beneficiary == recipient))
					.Select(entry => new JObject
					{
						["txNum"] = entry.Reference,
						["benNm"] = entry.Beneficiary,
						["txDt"] = GatewayFormat.DateTime(entry.Date),
						["status"] = entry.Status,
						["txType"] = entry.Type
					}))
			});
		}

		/// <summary>
		/// The payment with the reference txnRefNo: its type, amount, date, status, the account it
		/// left and the recipient (an account, or a biller or shop by name), and the approvals of
		/// one that needed them.
		/// </summary>
		private static Reply Details(OperationContext context)
		{
			if (context["txTyp"] == MerchantManagementOperations.QRPaymentType)
			{
				return MerchantManagementOperations.PaymentDetails(context);
			}

			var entry = Entries(context.State, context.Customer).FirstOrDefault(item => item.Reference == context["txnRefNo"]);
			if (entry == null)
			{
				return Reply.Error("TXH00222", "This transaction is not in your history.");
			}

			var account = entry.FromAccount;
			var payload = new JObject
			{
				["payTyp"] = new JObject { ["typKey"] = entry.Type ?? "", ["typLabl"] = Types.FirstOrDefault(item => item.Key == entry.Type).Label ?? "Payment" },
				["txnRefNo"] = entry.Reference,
				["paymentModel"] = new JObject
				{
					["txnAmt"] = GatewayFormat.Money(account.Currency, entry.Amount),
					["txnDt"] = GatewayFormat.DateTime(entry.Date),
					["txnNot"] = entry.Note,
					["stat"] = entry.Status,
					["fromAcct"] = new JObject
					{
						["actNo"] = account.Number,
						["mkdActNo"] = GatewayFormat.Mask(account.Number),
						["prdTyp"] = account.Description,
						["curr"] = account.Currency,
						["avlbBal"] = GatewayFormat.Money(account.Currency, account.AvailableBalance)
					}
				}
			};
			if (entry.BeneficiaryAccount != null)
			{
				payload["ftJsonMod"] = new JObject { ["benInfo"] = new JObject { ["disLbl"] = entry.Beneficiary, ["bilNm"] = entry.Beneficiary, ["actNo"] = entry.BeneficiaryAccount } };
			}
			else
			{
				payload["bpJsonMod"] = new JObject { ["bilNm"] = entry.Beneficiary };
			}

			var pending = entry.Pending;
			if (pending != null)
			{
				payload["approvalPlan"] = new JObject
				{
					["approvalPlanList"] = new JArray(pending.Approvals.Select(approval => new JObject
					{
						["actionBy"] = approval.By,
						["authorizerName"] = approval.By,
						["actionDate"] = GatewayFormat.DateTime(approval.Date),
						["status"] = approval.Status,
						["comment"] = approval.Comment
					})),
					["apprNeeded"] = pending.ApprovalsNeeded,
					["apprDone"] = pending.Approvals.Count,
					["initiatedDate"] = GatewayFormat.DateTime(pending.Date),
					["initiatedBy"] = pending.InitiatedBy
				};
			}

			return Reply.Success(null, payload);
		}

		/// <summary>
		/// The customer's payments, newest first. A debit is one payment with the credit of the
		/// same reference: to another account of the customer it is a transfer between them, to
		/// another customer's a transfer within the bank; a payment that waited for an approval
		/// keeps its type and recipient, and a seeded debit names its own. A payment still waiting
		/// or declined has no debit.
		/// </summary>
		public static List<HistoryEntry> Entries(BankState state, Customer customer)
		{
			var entries = new List<HistoryEntry>();
			var postings = state.Customers.SelectMany(owner => owner.Accounts.SelectMany(account => account.Transactions.Select(posting => (Owner: owner, Account: account, Posting: posting)))).ToList();
			foreach (var debit in postings.Where(item => item.Owner == customer && item.Posting.Amount < 0 && item.Posting.Reference != null))
			{
				var reference = debit.Posting.Reference;
				var credit = postings.FirstOrDefault(item => item.Posting.Reference == reference && item.Posting.Amount > 0);
				var pending = customer.PendingTransactions.FirstOrDefault(item => item.Reference == reference);
				var own = credit.Owner == customer;
				entries.Add(new HistoryEntry
				{
					Reference = reference,
					Type = debit.Posting.Type ?? TypeOf(pending) ?? (credit.Owner == null ? null : own ? "OAC" : "IT"),
					Beneficiary = debit.Posting.Beneficiary ?? pending?.BeneficiaryName ?? (credit.Owner == null ? debit.Posting.Description : own ? credit.Account.Description : credit.Owner.FullName),
					BeneficiaryAccount = pending?.BeneficiaryAccount ?? credit.Account?.Number,
					FromAccount = debit.Account,
					Amount = -debit.Posting.Amount,
					Date = debit.Posting.Date,
					Status = Success,
					Note = pending?.Description ?? debit.Posting.Description,
					Pending = pending
				});
			}

			foreach (var pending in customer.PendingTransactions.Where(item => entries.All(entry => entry.Reference != item.Reference)))
			{
				entries.Add(new HistoryEntry
				{
					Reference = pending.Reference,
					Type = TypeOf(pending),
					Beneficiary = pending.BeneficiaryName,
					BeneficiaryAccount = pending.BeneficiaryAccount,
					FromAccount = customer.Accounts.First(account => account.Number == pending.FromAccount),
					Amount = pending.Amount,
					Date = pending.Date,
					Status = pending.Status == TransactionAuthorisationOperations.Pending ? "PENDING" : pending.Status,
					Note = pending.Description,
					Pending = pending
				});
			}

			return entries.OrderByDescending(entry => entry.Date).ToList();
		}

		private static string TypeOf(PendingTransaction pending)
		{
			return pending == null ? null : Types.FirstOrDefault(item => string.Equals(item.Label, pending.Type, StringComparison.OrdinalIgnoreCase)).Key;
		}
	}

	/// <summary>
	/// One payment of the history; Type is a key of TransactionHistoryOperations.Types, or null
	/// when the bank cannot tell it (then only the whole history lists it).
	/// </summary>
	public class HistoryEntry
	{
		public string Reference { get; set; }
		public string Type { get; set; }
		public string Beneficiary { get; set; }
		public string BeneficiaryAccount { get; set; }
		public BankAccount FromAccount { get; set; }
		public decimal Amount { get; set; }
		public DateTime Date { get; set; }
		public string Status { get; set; }
		public string Note { get; set; }
		public PendingTransaction Pending { get; set; }
	}
}
