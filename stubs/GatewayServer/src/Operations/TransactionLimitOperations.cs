// Stand-in for the bank's gateway: the customer's transaction limits (OP0480) and their change
// (OP0481). Each type of transaction has a daily limit and a limit per transaction, each set
// within the bank's range; Check is what a transaction of the type is held to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class TransactionLimitOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0480", Initiate);
			gateway.Handle("OP0481", Execute);
		}

		/// <summary>
		/// The customer's limits, which start as the bank's.
		/// </summary>
		public static List<TransactionLimit> LimitsOf(BankState state, Customer customer)
		{
			if (customer.TransactionLimits.Count == 0)
			{
				customer.TransactionLimits.AddRange(state.Bank.TransactionLimits.Select(limit => limit.Copy()));
			}
			return customer.TransactionLimits;
		}

		/// <summary>
		/// Why an amount (in the bank's currency) of a transaction of the type is refused, or null
		/// when it is within the limit per transaction and what is left of today's.
		/// </summary>
		public static string Check(OperationContext context, string type, decimal amount)
		{
			var limit = LimitsOf(context.State, context.Customer).FirstOrDefault(item => item.Type == type);
			var currency = context.State.Bank.Currency;
			if (limit == null)
			{
				return null;
			}
			if (limit.UsedToday + amount > limit.Daily)
			{
				return $"The amount is more than what is left today ({currency} {GatewayFormat.Amount(limit.Daily - limit.UsedToday)}) of your daily limit of {currency} {GatewayFormat.Amount(limit.Daily)} for {limit.Name.ToLowerInvariant()}.";
			}
			if (amount > limit.PerTransaction)
			{
				return $"The amount is more than your limit of {currency} {GatewayFormat.Amount(limit.PerTransaction)} a transaction for {limit.Name.ToLowerInvariant()}.";
			}
			return null;
		}

		/// <summary>
		/// Counts an amount made against today's limit of the type.
		/// </summary>
		public static void Use(OperationContext context, string type, decimal amount)
		{
			var limit = LimitsOf(context.State, context.Customer).FirstOrDefault(item => item.Type == type);
			if (limit != null)
			{
				limit.Used = limit.UsedToday + amount;
				limit.UsedOn = DateTime.Today;
			}
		}

		private static Reply Initiate(OperationContext context)
		{
			var currency = context.State.Bank.Currency;
			return Reply.Success(null, new JObject
			{
				["lbl"] = "Transaction limits",
				["txnList"] = new JArray(LimitsOf(context.State, context.Customer).Select(limit => new JObject
				{
					["txnId"] = limit.Type,
					["txnNm"] = limit.Name,
					["limits"] = new JArray(
						Detail("LIMIT_DAILY", currency, limit.Daily, limit.DailyMinimum, limit.DailyMaximum),
						Detail("LIMIT_MAX_TXN", currency, limit.PerTransaction, limit.PerTransactionMinimum, limit.PerTransactionMaximum))
				})),
				["updateFlg"] = true,
				["alertMssg"] = "New limits apply at once to transactions from all your accounts."
			});
		}

		/// <summary>
		/// txnTyp, dailyAmt and maxTxnAmt: comma-joined lists, one entry a type. Nothing changes
		/// unless every entry is within its range and no daily limit is below its limit per
		/// transaction; a customer whom the bank asks for a one-time password at login confirms
		/// with one.
		/// </summary>
		private static Reply Execute(OperationContext context)
		{
			var types = (context["txnTyp"] ?? "").Split(',');
			var daily = (context["dailyAmt"] ?? "").Split(',');
			var perTransaction = (context["maxTxnAmt"] ?? "").Split(',');
			var limits = LimitsOf(context.State, context.Customer);
			var currency = context.State.Bank.Currency;
			if (daily.Length != types.Length || perTransaction.Length != types.Length)
			{
				return Reply.Error("TLM00481", "Please enter both limits for each type of transaction.");
			}

			var changes = new List<(TransactionLimit Limit, decimal Daily, decimal PerTransaction)>();
			for (var index = 0; index < types.Length; index++)
			{
				var limit = limits.FirstOrDefault(item => item.Type == types[index]);
				if (limit == null || !decimal.TryParse(daily[index], NumberStyles.Number, CultureInfo.InvariantCulture, out var newDaily) ||
				    !decimal.TryParse(perTransaction[index], NumberStyles.Number, CultureInfo.InvariantCulture, out var newPerTransaction))
				{
					return Reply.Error("TLM00482", "Please enter both limits for each type of transaction.");
				}
				if (newDaily < limit.DailyMinimum || newDaily > limit.DailyMaximum)
				{
					return Reply.Error("TLM00483", $"The daily limit for {limit.Name.ToLowerInvariant()} must be between {currency} {GatewayFormat.Amount(limit.DailyMinimum)} and {currency} {GatewayFormat.Amount(limit.DailyMaximum)}.");
				}
				if (newPerTransaction < limit.PerTransactionMinimum || newPerTransaction > limit.PerTransactionMaximum || newPerTransaction > newDaily)
				{
					return Reply.Error("TLM00484", $"The limit per transaction for {limit.Name.ToLowerInvariant()} must be between {currency} {GatewayFormat.Amount(limit.PerTransactionMinimum)} and {currency} {GatewayFormat.Amount(Math.Min(limit.PerTransactionMaximum, newDaily))}.");
				}
				changes.Add((limit, newDaily, newPerTransaction));
			}

			Func<Reply> apply = () =>
			{
				foreach (var change in changes)
				{
					(change.Limit.Daily, change.Limit.PerTransaction) = (change.Daily, change.PerTransaction);
				}
				var reference = OperationContext.NewReference();
				context.RecordActivity("Transaction limits update", "Successful", reference);
				return Reply.Success(null, new JObject
				{
					["txnRefNo"] = reference,
					["refNo"] = reference,
					["txnMsg"] = string.Join(" ", changes.Select(change => $"{change.Limit.Name}: {currency} {GatewayFormat.Amount(change.Daily)} a day, {currency} {GatewayFormat.Amount(change.PerTransaction)} a transaction."))
				});
			};
			return context.CompleteAfterSecondFactor(context.Customer, apply);
		}

		private static JObject Detail(string id, string currency, decimal current, decimal minimum, decimal maximum)
		{
			return new JObject
			{
				["id"] = id,
				["current"] = GatewayFormat.Money(currency, current),
				["min"] = GatewayFormat.Money(currency, minimum),
				["max"] = GatewayFormat.Money(currency, maximum)
			};
		}
	}

	/// <summary>
	/// The limits of one type of transaction (Type as the menu keys it, e.g. FT_OAC), in the bank's
	/// currency, with the ranges they may be set within and what was used of the daily one on the
	/// day UsedOn.
	/// </summary>
	public class TransactionLimit
	{
		public string Type { get; set; }
		public string Name { get; set; }
		public decimal Daily { get; set; }
		public decimal DailyMinimum { get; set; }
		public decimal DailyMaximum { get; set; }
		public decimal PerTransaction { get; set; }
		public decimal PerTransactionMinimum { get; set; }
		public decimal PerTransactionMaximum { get; set; }
		public decimal Used { get; set; }
		public DateTime UsedOn { get; set; }

		public decimal UsedToday => UsedOn == DateTime.Today ? Used : 0m;

		public TransactionLimit Copy()
		{
			return (TransactionLimit)MemberwiseClone();
		}
	}
}
