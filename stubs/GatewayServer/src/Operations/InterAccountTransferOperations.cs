// Stand-in for the bank's gateway: transfers between the customer's own accounts (OP0500 the
// accounts to choose from, OP0501 validate, OP0502 execute). Validate refuses an amount above the
// source's available balance or the customer's transaction limits and quotes the rate when the
// currencies differ; execute (after a one-time password for a customer whom the bank asks for one
// at login) moves the money, posts a transaction on both accounts and counts it against the
// day's limit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class InterAccountTransferOperations
	{
		/// <summary>
		/// The transaction limits these transfers are held to (Operations/TransactionLimitOperations).
		/// </summary>
		public const string LimitType = "FT_OAC";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0500", Initialize);
			gateway.Handle("OP0501", Validate);
			gateway.Handle("OP0502", Execute);
		}

		/// <summary>
		/// The customer's current and savings accounts, both as sources (srcLst) and as
		/// destinations (payLst).
		/// </summary>
		private static Reply Initialize(OperationContext context)
		{
			var accounts = new JArray(Accounts(context.Customer).Select(account => GatewayFormat.Account(account, context.Customer.FullName)));
			return Reply.Success(null, new JObject { ["srcLst"] = accounts, ["payLst"] = accounts.DeepClone() });
		}

		/// <summary>
		/// txnAmt is in the destination's currency; the source pays its equivalent (eqAmt, at fxRt
		/// of the source's currency for one unit of the destination's).
		/// </summary>
		private static Reply Validate(OperationContext context)
		{
			var from = Accounts(context.Customer).FirstOrDefault(account => account.Number == context["frActNo"]);
			var to = Accounts(context.Customer).FirstOrDefault(account => account.Number == context["toActNo"]);
			if (from == null || to == null || from == to)
			{
				return Reply.Error("IAT00501", "Please choose two different accounts of yours.");
			}

			if (!decimal.TryParse(context["txnAmt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("IAT00502", "Please enter an amount greater than zero.");
			}

			if (!context.State.Bank.ExchangeRates.TryGetValue(from.Currency, out var fromRate) || !context.State.Bank.ExchangeRates.TryGetValue(to.Currency, out var toRate))
			{
				return Reply.Error("IAT00503", $"Transfers between {from.Currency} and {to.Currency} are not available.");
			}

			var rate = toRate / fromRate;
			var debit = Math.Round(amount * rate, 2);
			if (debit > from.AvailableBalance)
			{
				return Reply.Error("IAT00504", $"The amount is more than the available balance of your {from.Description} ({from.Currency} {GatewayFormat.Amount(from.AvailableBalance)}).");
			}

			var limitMessage = TransactionLimitOperations.Check(context, LimitType, amount * toRate);
			if (limitMessage != null)
			{
				return Reply.Error("IAT00506", limitMessage);
			}

			var transfer = new ValidatedTransfer { Reference = OperationContext.NewReference(), From = from, To = to, Amount = amount, Debit = debit, Note = context["txnNot"] };
			context.Session.Transfers[transfer.Reference] = transfer;
			var data = new JObject { ["txnRefNo"] = transfer.Reference };
			if (from.Currency != to.Currency)
			{
				data["fxRt"] = rate.ToString("0.####", CultureInfo.InvariantCulture);
				data["eqAmt"] = GatewayFormat.Money(from.Currency, debit);
			}

			return Reply.Success(null, data);
		}

		private static Reply Execute(OperationContext context)
		{
			if (!context.Session.Transfers.Remove(context["txnRefNo"] ?? "", out var transfer))
			{
				return Reply.Error("IAT00505", "This transfer is no longer valid. Please start it again.");
			}

			return context.CompleteAfterSecondFactor(context.Customer, () => Transfer(context, transfer));
		}

		/// <summary>
		/// Debits the source and credits the destination, each with a transaction under the
		/// transfer's reference; the balance and the limits are checked again, as they may have
		/// changed since the validation.
		/// </summary>
		private static Reply Transfer(OperationContext context, ValidatedTransfer transfer)
		{
			if (transfer.Debit > transfer.From.AvailableBalance)
			{
				return Reply.Error("IAT00504", $"The amount is more than the available balance of your {transfer.From.Description} ({transfer.From.Currency} {GatewayFormat.Amount(transfer.From.AvailableBalance)}).");
			}

			var amountInBankCurrency = transfer.Amount * context.State.Bank.ExchangeRates[transfer.To.Currency];
			var limitMessage = TransactionLimitOperations.Check(context, LimitType, amountInBankCurrency);
			if (limitMessage != null)
			{
				return Reply.Error("IAT00506", limitMessage);
			}

			TransactionLimitOperations.Use(context, LimitType, amountInBankCurrency);
			var note = string.IsNullOrEmpty(transfer.Note) ? "" : " " + transfer.Note;
			transfer.From.Balance -= transfer.Debit;
			transfer.From.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Transfer to {transfer.To.Description}{note}", Amount = -transfer.Debit, Reference = transfer.Reference });
			transfer.To.Balance += transfer.Amount;
			transfer.To.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Transfer from {transfer.From.Description}{note}", Amount = transfer.Amount, Reference = transfer.Reference });
			context.RecordActivity("Transfer between own accounts", "Successful", transfer.Reference);
			return Reply.Success(null, new JObject
			{
				["refNo"] = transfer.Reference,
				["txnMsg"] = $"{transfer.To.Currency} {GatewayFormat.Amount(transfer.Amount)} was transferred from your {transfer.From.Description} to your {transfer.To.Description}."
			});
		}

		private static IEnumerable<BankAccount> Accounts(Customer customer)
		{
			return customer.Accounts.Where(account => account.Type == "CASA");
		}
	}

	/// <summary>
	/// A transfer that passed validation and waits for its execute: Amount in the destination's
	/// currency, Debit its equivalent in the source's.
	/// </summary>
	public class ValidatedTransfer
	{
		public string Reference { get; set; }
		public BankAccount From { get; set; }
		public BankAccount To { get; set; }
		public decimal Amount { get; set; }
		public decimal Debit { get; set; }
		public string Note { get; set; }
	}
}
