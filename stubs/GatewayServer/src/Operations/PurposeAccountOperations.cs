// Stand-in for the bank's gateway: the customer's savings goals (OP0806 open, OP0807 top up,
// OP0808 list, OP0809 details and transactions, OP0810 close) and the identity details (KYC) the
// bank holds, which the customer confirms before opening one (OP0804). A goal is paid into from
// one of the customer's current and savings accounts: by its standing instruction on its debit
// days, and by top-ups; each payment is a debit on the account (a transfer between the
// customer's accounts to the goal, for the payment history) and a transaction of the goal.
// Closing pays the goal's balance back into its account and keeps it, closed and empty, or, paid
// elsewhere, leaves it pending closure for the bank's agent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class PurposeAccountOperations
	{
		public const string Active = "ACTIVE";
		public const string GoalReached = "GOAL REACHED";
		public const string PendingClosure = "PENDING CLOSURE";
		public const string Closed = "CLOSED";
		public const string Monthly = "MF";
		public const string Weekly = "W";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0804", KycDetail);
			gateway.Handle("OP0806", Open);
			gateway.Handle("OP0807", Topup);
			gateway.Handle("OP0808", List);
			gateway.Handle("OP0809", Details);
			gateway.Handle("OP0810", Close);
		}

		/// <summary>
		/// The goals as the login's portfolio sums them up (purposeAcct): their names and the total
		/// saved.
		/// </summary>
		public static JObject Summary(BankState state, Customer customer)
		{
			return new JObject
			{
				["acctNameList"] = new JArray(customer.Goals.Select(goal => goal.Name)),
				["totalPurposeBalance"] = GatewayFormat.Money(state.Bank.Currency, customer.Goals.Sum(goal => goal.Balance))
			};
		}

		private static Reply KycDetail(OperationContext context)
		{
			return Reply.Success(null, new JObject { ["cinNo"] = context.Customer.IdNumber, ["phyAddrs"] = context.Customer.Address });
		}

		/// <summary>
		/// Opens a goal of the category imageId, saving totGoalAmt by goalTargetDate (MM-dd-yyyy),
		/// paid from accNo: goalPaymentNum contributions of siAmount, the first on siStartDate, then
		/// every month on the day debitDay, or every week (debitDayFreq MF or W). A contribution due
		/// today is paid at once.
		/// </summary>
		private static Reply Open(OperationContext context)
		{
			var customer = context.Customer;
			var account = Accounts(customer).FirstOrDefault(item => item.Number == context["accNo"]);
			if (account == null)
			{
				return Reply.Error("PAC00806", "Please choose one of your current or savings accounts to pay into the goal.");
			}

			var targetDate = Date(context["goalTargetDate"]);
			var firstContribution = Date(context["siStartDate"]);
			if (string.IsNullOrWhiteSpace(context["goalTitle"]) || targetDate == null || targetDate <= DateTime.Today || firstContribution == null
				|| !int.TryParse(context["imageId"], out var category) || !int.TryParse(context["goalPaymentNum"], out var contributions) || contributions < 1
				|| (context["debitDayFreq"] != Monthly && context["debitDayFreq"] != Weekly) || !int.TryParse(context["debitDay"], out _))
			{
				return Reply.Error("PAC00807", "The goal's name, target date, image and contributions are needed.");
			}

			if (!TryAmount(context["totGoalAmt"], out var target) || !TryAmount(context["siAmount"], out var installment))
			{
				return Reply.Error("PAC00808", "Please enter an amount greater than zero.");
			}

			var goal = new SavingsGoal
			{
				Number = "40" + RandomNumberGenerator.GetInt32(0, 100000000).ToString("D8"),
				Name = context["goalTitle"].Trim(),
				Category = category,
				Status = Active,
				Currency = account.Currency,
				Target = target,
				TargetDate = targetDate.Value,
				Account = account.Number,
				Frequency = context["debitDayFreq"],
				DebitDay = int.Parse(context["debitDay"]),
				Installment = installment,
				NextContribution = firstContribution.Value,
				ContributionsRemaining = contributions
			};
			if (goal.NextContribution <= DateTime.Today)
			{
				if (installment > account.AvailableBalance)
				{
					return Reply.Error("PAC00809", $"The first contribution is more than the available balance of your {account.Description}.");
				}

				Pay(customer, account, goal, installment, "Goal contribution");
				goal.ContributionsRemaining--;
				goal.NextContribution = NextContribution(goal);
			}

			customer.Goals.Add(goal);
			context.RecordActivity("Savings goal opened", "Successful", goal.Number);
			return Reply.Success(null, new JObject { ["txnMsg"] = $"Your goal {goal.Name} is open." });
		}

		/// <summary>
		/// Moves txnAmt from the account frActNo into the goal toActNo; a goal that reaches its
		/// target is then reached.
		/// </summary>
		private static Reply Topup(OperationContext context)
		{
			var customer = context.Customer;
			var account = Accounts(customer).FirstOrDefault(item => item.Number == context["frActNo"]);
			var goal = customer.Goals.FirstOrDefault(item => item.Number == context["toActNo"]);
			if (account == null || goal == null || goal.Status == PendingClosure || goal.Status == Closed)
			{
				return Reply.Error("PAC00810", "Please choose one of your accounts and an open goal.");
			}

			if (!TryAmount(context["txnAmt"], out var amount))
			{
				return Reply.Error("PAC00808", "Please enter an amount greater than zero.");
			}

			if (amount > account.AvailableBalance)
			{
				return Reply.Error("PAC00811", $"The amount is more than the available balance of your {account.Description} ({account.Currency} {GatewayFormat.Amount(account.AvailableBalance)}).");
			}

			var reference = Pay(customer, account, goal, amount, context["txnNot"] ?? "Goal top-up");
			context.RecordActivity("Savings goal top-up", "Successful", reference);
			return Reply.Success(null, new JObject
			{
				["refNo"] = reference,
				["txnMsg"] = $"{goal.Currency} {GatewayFormat.Amount(amount)} was added to your goal {goal.Name}."
			});
		}

		private static Reply List(OperationContext context)
		{
			var customer = context.Customer;
			var summary = Summary(context.State, customer);
			return Reply.Success(null, new JObject
			{
				["totalSaved"] = summary["totalPurposeBalance"],
				["accLst"] = new JArray(customer.Goals.Select(goal => Goal(goal)))
			});
		}

		/// <summary>
		/// The goal accNo with its contributions and transactions, newest first.
		/// </summary>
		private static Reply Details(OperationContext context)
		{
			var customer = context.Customer;
			var goal = customer.Goals.FirstOrDefault(item => item.Number == context["accNo"]);
			if (goal == null)
			{
				return Reply.Error("PAC00812", "This goal is not one of yours.");
			}

			var json = Goal(goal);
			json["contributionAmount"] = GatewayFormat.Money(goal.Currency, goal.Installment);
			json["debitAccounts"] = DebitAccount(customer, goal.Account);
			json["frequency"] = goal.Frequency;
			json["nextContributionDate"] = goal.ContributionsRemaining > 0 ? GatewayFormat.Date(goal.NextContribution) : null;
			json["dbtRem"] = goal.ContributionsRemaining.ToString(CultureInfo.InvariantCulture);
			json["casaAccountTransactionList"] = new JArray(goal.Transactions.OrderByDescending(item => item.Date).Select(item => new JObject
			{
				["transactionDate"] = GatewayFormat.Date(item.Date),
				["transactionId"] = item.Reference,
				["transactionAmount"] = GatewayFormat.Money(goal.Currency, item.Amount),
				["transactionAccount"] = DebitAccount(customer, item.Account)
			}));
			return Reply.Success(null, json);
		}

		/// <summary>
		/// Closes the goal accNo: with toAcc Y its balance is paid back into its account and the
		/// goal is closed, with nothing left to pay into it; otherwise it waits, pending closure, for the bank's agent to pay it
		/// elsewhere.
		/// </summary>
		private static Reply Close(OperationContext context)
		{
			var customer = context.Customer;
			var goal = customer.Goals.FirstOrDefault(item => item.Number == context["accNo"]);
			if (goal == null || goal.Status == PendingClosure || goal.Status == Closed)
			{
				return Reply.Error("PAC00813", "This goal is not open.");
			}

			if (context["toAcc"] != "Y")
			{
				goal.Status = PendingClosure;
				context.RecordActivity("Savings goal closure", "Pending", goal.Number);
				return Reply.Success(null, new JObject { ["txnMsg"] = $"Your goal {goal.Name} will be closed and paid out by the bank's agent." });
			}

			var account = customer.Accounts.First(item => item.Number == goal.Account);
			var reference = OperationContext.NewReference();
			var balance = goal.Balance;
			account.Balance += balance;
			account.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Savings goal {goal.Name} closed", Amount = balance, Reference = reference });
			goal.Balance = 0;
			goal.Status = Closed;
			goal.ContributionsRemaining = 0;
			context.RecordActivity("Savings goal closed", "Successful", reference);
			return Reply.Success(null, new JObject { ["txnMsg"] = $"{goal.Currency} {GatewayFormat.Amount(balance)} from your goal {goal.Name} was paid into your {account.Description}." });
		}

		/// <summary>
		/// Debits the account and credits the goal under one reference; the debit names the goal
		/// as its recipient.
		/// </summary>
		private static string Pay(Customer customer, BankAccount account, SavingsGoal goal, decimal amount, string description)
		{
			var reference = OperationContext.NewReference();
			account.Balance -= amount;
			account.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"{description} {goal.Name}", Amount = -amount, Reference = reference, Type = "OAC", Beneficiary = goal.Name });
			goal.Balance += amount;
			goal.Transactions.Add(new GoalTransaction { Date = DateTime.Now, Reference = reference, Amount = amount, Account = account.Number });
			if (goal.Balance >= goal.Target && goal.Status == Active)
			{
				goal.Status = GoalReached;
			}

			return reference;
		}

		private static DateTime NextContribution(SavingsGoal goal)
		{
			if (goal.Frequency == Weekly)
			{
				return goal.NextContribution.AddDays(7);
			}

			var month = goal.NextContribution.AddMonths(1);
			return new DateTime(month.Year, month.Month, Math.Min(goal.DebitDay, DateTime.DaysInMonth(month.Year, month.Month)));
		}

		private static JObject Goal(SavingsGoal goal)
		{
			return new JObject
			{
				["actNm"] = goal.Name,
				["actNo"] = goal.Number,
				["dueDate"] = GatewayFormat.Date(goal.TargetDate),
				["actImg"] = goal.Category.ToString(CultureInfo.InvariantCulture),
				["status"] = goal.Status,
				["totalSIAmt"] = GatewayFormat.Money(goal.Currency, goal.Target),
				["curBal"] = GatewayFormat.Money(goal.Currency, goal.Balance)
			};
		}

		private static JObject DebitAccount(Customer customer, string number)
		{
			return new JObject { ["actNo"] = number, ["actNm"] = customer.Accounts.FirstOrDefault(item => item.Number == number)?.Description };
		}

		private static IEnumerable<BankAccount> Accounts(Customer customer)
		{
			return customer.Accounts.Where(account => account.Type == "CASA");
		}

		private static DateTime? Date(string text)
		{
			return DateTime.TryParseExact(text, "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
		}

		private static bool TryAmount(string text, out decimal amount)
		{
			return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) && amount > 0;
		}
	}

	/// <summary>
	/// A savings goal: its category (the app's goal image id), status (ACTIVE, GOAL REACHED,
	/// PENDING CLOSURE or CLOSED), the amount to save by the target date and what is saved, and its standing
	/// instruction: ContributionsRemaining payments of Installment from Account, the next on
	/// NextContribution, then every month on DebitDay (Frequency MF) or every week (W).
	/// </summary>
	public class SavingsGoal
	{
		public string Number { get; set; }
		public string Name { get; set; }
		public int Category { get; set; }
		public string Status { get; set; }
		public string Currency { get; set; }
		public decimal Target { get; set; }
		public DateTime TargetDate { get; set; }
		public decimal Balance { get; set; }
		public string Account { get; set; }
		public string Frequency { get; set; }
		public int DebitDay { get; set; }
		public decimal Installment { get; set; }
		public DateTime NextContribution { get; set; }
		public int ContributionsRemaining { get; set; }
		public List<GoalTransaction> Transactions { get; set; } = new List<GoalTransaction>();
	}

	/// <summary>
	/// A payment into a goal from the customer's account.
	/// </summary>
	public class GoalTransaction
	{
		public DateTime Date { get; set; }
		public string Reference { get; set; }
		public decimal Amount { get; set; }
		public string Account { get; set; }
	}
}
