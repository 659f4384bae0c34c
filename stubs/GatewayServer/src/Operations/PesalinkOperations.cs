// Stand-in for the bank's gateway: PesaLink, the interbank directory of mobile numbers linked to
// accounts at its member banks (seed.json "pesalink"). A customer registers one of their accounts
// for their mobile number, or deregisters it (OP0514 whether registered, OP0507 the accounts,
// OP0508 validate, OP0509 execute), and sends money to a mobile number (verified by OP0506, which
// gives the banks its accounts are at) or to an account number at a member bank (OP0503 start,
// OP0504 validate with the charge, OP0505 execute after a one-time password for a customer whom
// the bank asks for one at login). A send debits the account, with the charge, under the
// payment history's type PSL, and credits the account when it is at this bank.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class PesalinkOperations
	{
		/// <summary>
		/// The payment history's type of a PesaLink send (TransactionHistoryOperations.Types).
		/// </summary>
		public const string HistoryType = "PSL";

		public const string RegisterType = "REG";
		public const string DeregisterType = "DEREG";
		public const string ToPhone = "PSTP";
		public const string ToAccount = "PSTA";

		/// <summary>
		/// Sends are held to the limits of payments to beneficiaries (TransactionLimitOperations).
		/// </summary>
		private const string LimitType = "FT_DAC";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0514", IsRegistered);
			gateway.Handle("OP0507", RegistrationAccounts);
			gateway.Handle("OP0508", RegistrationValidate);
			gateway.Handle("OP0509", RegistrationExecute);
			gateway.Handle("OP0503", Initiate);
			gateway.Handle("OP0506", VerifyMobileNumber);
			gateway.Handle("OP0504", Validate);
			gateway.Handle("OP0505", Execute);
		}

		private static Reply IsRegistered(OperationContext context)
		{
			return Reply.Success(null, new JObject { ["mobNotRegistered"] = !LinkedAccounts(context).Any() });
		}

		/// <summary>
		/// REG: the accounts that can be registered; DEREG: the registered ones.
		/// </summary>
		private static Reply RegistrationAccounts(OperationContext context)
		{
			var type = context["txnTyp"];
			if (type != RegisterType && type != DeregisterType)
			{
				return Reply.Error("PSL00507", "This PesaLink request is not known.");
			}

			context.Session.PesalinkRegistration = new PendingPesalinkRegistration { Type = type };
			return Reply.Success(null, new JObject
			{
				["srcLst"] = new JArray(RegistrationAccounts(context, type).Select(account => GatewayFormat.Account(account, context.Customer.FullName))),
				["txnTyp"] = type
			});
		}

		private static Reply RegistrationValidate(OperationContext context)
		{
			var pending = context.Session.PesalinkRegistration;
			var account = pending == null ? null : RegistrationAccounts(context, pending.Type).FirstOrDefault(item => item.Number == context["actNo"]);
			if (account == null)
			{
				return Reply.Error("PSL00508", "Please choose one of your accounts in Kenya shillings.");
			}

			pending.Account = account;
			pending.Primary = context["priAcct"] == "Y";
			return Reply.Success(null, new JObject { ["txnTyp"] = pending.Type, ["phNo"] = context.Customer.Mobile, ["priAcct"] = pending.Primary ? "Y" : "N" });
		}

		/// <summary>
		/// Links the validated account to the customer's mobile number in the directory, or
		/// unlinks it; a primary account is the one a send to the number goes to first.
		/// </summary>
		private static Reply RegistrationExecute(OperationContext context)
		{
			var pending = context.Session.PesalinkRegistration;
			if (pending?.Account == null)
			{
				return Reply.Error("PSL00509", "This registration is no longer valid. Please start it again.");
			}

			context.Session.PesalinkRegistration = null;
			var customer = context.Customer;
			var directory = context.State.Pesalink.Directory;
			var entry = directory.FirstOrDefault(item => item.Mobile == customer.Mobile);
			var name = $"{pending.Account.Description} {GatewayFormat.Mask(pending.Account.Number)}";
			if (pending.Type == DeregisterType)
			{
				entry.Accounts.RemoveAll(link => link.Bank == context.State.Bank.Code && link.Number == pending.Account.Number);
				if (entry.Accounts.Count == 0)
				{
					directory.Remove(entry);
				}

				context.RecordActivity("PesaLink deregistration", "Successful", null);
				return Reply.Success(null, new JObject { ["txnMsg"] = $"Your {name} no longer receives PesaLink payments sent to {customer.Mobile}." });
			}

			if (entry == null)
			{
				entry = new PesalinkEntry { Mobile = customer.Mobile, Name = customer.FullName };
				directory.Add(entry);
			}

			if (pending.Primary)
			{
				entry.Accounts.ForEach(link => link.Primary = false);
			}

			entry.Accounts.Add(new PesalinkLink { Bank = context.State.Bank.Code, Number = pending.Account.Number, Primary = pending.Primary || entry.Accounts.Count == 0 });
			context.RecordActivity("PesaLink registration", "Successful", null);
			return Reply.Success(null, new JObject { ["txnMsg"] = $"Your {name} now receives PesaLink payments sent to {customer.Mobile}." });
		}

		/// <summary>
		/// A send to a mobile number (PSTP) or to an account number (PSTA): the accounts to pay
		/// from and the member banks.
		/// </summary>
		private static Reply Initiate(OperationContext context)
		{
			var type = context["txnTyp"];
			if (type != ToPhone && type != ToAccount)
			{
				return Reply.Error("PSL00503", "This PesaLink request is not known.");
			}

			return Reply.Success(null, new JObject
			{
				["srcLst"] = new JArray(ShillingAccounts(context.Customer).Select(account => GatewayFormat.Account(account, context.Customer.FullName))),
				["bnkLst"] = new JArray(context.State.Pesalink.Banks.Select(BankJson)),
				["txnTyp"] = type
			});
		}

		/// <summary>
		/// The name the number is registered under and the banks of its accounts, the primary
		/// one's first.
		/// </summary>
		private static Reply VerifyMobileNumber(OperationContext context)
		{
			var entry = Find(context.State, context["phNo"]);
			if (entry == null)
			{
				return Reply.Error("PSL00506", $"The mobile number {context["phNo"]} is not registered on PesaLink.");
			}

			var banks = entry.Accounts.OrderByDescending(link => link.Primary).Select(link => context.State.Pesalink.Banks.First(bank => bank.Code == link.Bank)).Distinct();
			return Reply.Success(null, new JObject { ["benNam"] = entry.Name, ["bnkLst"] = new JArray(banks.Select(BankJson)) });
		}

		/// <summary>
		/// refNo is the mobile number (as the directory knows it) or else the account number at
		/// the chosen bank; the account pays
		/// the amount and the bank's charge, within its balance and the customer's limits for
		/// payments to beneficiaries.
		/// </summary>
		private static Reply Validate(OperationContext context)
		{
			var pesalink = context.State.Pesalink;
			var from = ShillingAccounts(context.Customer).FirstOrDefault(account => account.Number == context["frActNo"]);
			if (from == null)
			{
				return Reply.Error("PSL00541", "Please choose one of your accounts in Kenya shillings to pay from.");
			}

			var bank = pesalink.Banks.FirstOrDefault(item => item.SortCode == context["bnkSrtCd"] && item.Name == context["bnkNm"]);
			if (bank == null)
			{
				return Reply.Error("PSL00542", "Please choose the recipient's bank.");
			}

			var identifier = context["refNo"] ?? "";
			var entry = Find(context.State, identifier);
			var type = entry == null ? ToAccount : ToPhone;
			var link = entry?.Accounts.FirstOrDefault(item => item.Bank == bank.Code);
			if (entry == null)
			{
				entry = pesalink.Directory.FirstOrDefault(item => item.Accounts.Any(account => account.Bank == bank.Code && account.Number == identifier));
				link = entry?.Accounts.First(account => account.Bank == bank.Code && account.Number == identifier);
			}

			if (link == null)
			{
				return Reply.Error("PSL00543", $"{identifier} has no account at {bank.Name} on PesaLink.");
			}

			if (!decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("PSL00544", "Please enter an amount greater than zero.");
			}

			var balanceMessage = BalanceMessage(from, amount + pesalink.Charge);
			var limitMessage = balanceMessage ?? TransactionLimitOperations.Check(context, LimitType, amount);
			if (limitMessage != null)
			{
				return Reply.Error("PSL00545", limitMessage);
			}

			var send = new ValidatedPesalinkSend
			{
				Reference = OperationContext.NewReference(),
				From = from,
				Amount = amount,
				Bank = bank,
				Link = link,
				RecipientName = entry.Name,
				Type = type,
				Reason = context["payRsn"]
			};
			context.Session.PesalinkSends[send.Reference] = send;
			return Reply.Success(null, new JObject
			{
				["actNo"] = GatewayFormat.Account(from, context.Customer.FullName),
				["benAccPhNo"] = identifier,
				["txnRefNo"] = send.Reference,
				["chrgMsg"] = pesalink.Charge > 0 ? $"A PesaLink charge of {from.Currency} {GatewayFormat.Amount(pesalink.Charge)} applies to this transfer." : null,
				["benNm"] = entry.Name,
				["payReason"] = send.Reason,
				["benBnkNm"] = bank.Name,
				["amt"] = GatewayFormat.Money(from.Currency, amount),
				["fee"] = GatewayFormat.Money(from.Currency, pesalink.Charge)
			});
		}

		private static Reply Execute(OperationContext context)
		{
			if (!context.Session.PesalinkSends.Remove(context["txnRefNo"] ?? "", out var send))
			{
				return Reply.Error("PSL00505", "This transfer is no longer valid. Please start it again.");
			}

			return context.CompleteAfterSecondFactor(context.Customer, () => Send(context, send));
		}

		/// <summary>
		/// The balance and limits are checked again, as they may have changed since the
		/// validation.
		/// </summary>
		private static Reply Send(OperationContext context, ValidatedPesalinkSend send)
		{
			var pesalink = context.State.Pesalink;
			var from = send.From;
			var message = BalanceMessage(from, send.Amount + pesalink.Charge) ?? TransactionLimitOperations.Check(context, LimitType, send.Amount);
			if (message != null)
			{
				return Reply.Error("PSL00545", message);
			}

			TransactionLimitOperations.Use(context, LimitType, send.Amount);
			var now = DateTime.Now;
			var note = string.IsNullOrEmpty(send.Reason) ? "" : " " + send.Reason;
			from.Balance -= send.Amount + pesalink.Charge;
			from.Transactions.Add(new AccountTransaction { Date = now, Description = $"PesaLink to {send.RecipientName}{note}", Amount = -send.Amount, Reference = send.Reference, Type = HistoryType, Beneficiary = send.RecipientName });
			if (pesalink.Charge > 0)
			{
				from.Transactions.Add(new AccountTransaction { Date = now, Description = "PesaLink charge", Amount = -pesalink.Charge });
			}

			var credited = send.Bank.Code == context.State.Bank.Code
				? context.State.Customers.SelectMany(customer => customer.Accounts).FirstOrDefault(account => account.Number == send.Link.Number)
				: null;
			if (credited != null)
			{
				credited.Balance += send.Amount;
				credited.Transactions.Add(new AccountTransaction { Date = now, Description = $"PesaLink from {context.Customer.FullName}{note}", Amount = send.Amount, Reference = send.Reference });
			}

			context.RecordActivity("PesaLink transfer", "Successful", send.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = send.Reference,
				["txnMsg"] = $"{from.Currency} {GatewayFormat.Amount(send.Amount)} was sent with PesaLink to {send.RecipientName} at {send.Bank.Name}.",
				["txnDtTm"] = GatewayFormat.DateTime(now),
				["txnTyp"] = send.Type,
				["txnAmt"] = GatewayFormat.Money(from.Currency, send.Amount)
			});
		}

		private static string BalanceMessage(BankAccount from, decimal debit)
		{
			return debit > from.AvailableBalance
				? $"The amount and the charge are more than the available balance of your {from.Description} ({from.Currency} {GatewayFormat.Amount(from.AvailableBalance)})."
				: null;
		}

		/// <summary>
		/// The directory's entry for a mobile number written as +254712345678, 254712345678 or
		/// 0712345678 (spaces and dashes aside), or null.
		/// </summary>
		private static PesalinkEntry Find(BankState state, string mobile)
		{
			var digits = new string((mobile ?? "").Where(char.IsDigit).ToArray());
			var international = digits.StartsWith("0") ? "+254" + digits.Substring(1) : "+" + digits;
			return digits.Length < 9 ? null : state.Pesalink.Directory.FirstOrDefault(entry => entry.Mobile == international);
		}

		/// <summary>
		/// The customer's accounts at this bank that are linked to their mobile number.
		/// </summary>
		private static IEnumerable<BankAccount> LinkedAccounts(OperationContext context)
		{
			var links = context.State.Pesalink.Directory.FirstOrDefault(entry => entry.Mobile == context.Customer.Mobile)?.Accounts
				.Where(link => link.Bank == context.State.Bank.Code).Select(link => link.Number).ToList() ?? new List<string>();
			return context.Customer.Accounts.Where(account => links.Contains(account.Number));
		}

		private static IEnumerable<BankAccount> RegistrationAccounts(OperationContext context, string type)
		{
			var linked = LinkedAccounts(context).ToList();
			return type == DeregisterType ? linked : ShillingAccounts(context.Customer).Except(linked);
		}

		private static IEnumerable<BankAccount> ShillingAccounts(Customer customer)
		{
			return customer.Accounts.Where(account => account.Type == "CASA" && account.Currency == "KES");
		}

		private static JObject BankJson(PesalinkBank bank)
		{
			return new JObject { ["bnkNam"] = bank.Name, ["bnkCde"] = bank.Code, ["sortCde"] = bank.SortCode };
		}
	}

	/// <summary>
	/// PesaLink as the bank sees it: the member banks (this bank under its own code), the charge
	/// of a send, and the directory of mobile numbers with their linked accounts.
	/// </summary>
	public class PesalinkState
	{
		public decimal Charge { get; set; }
		public List<PesalinkBank> Banks { get; set; } = new List<PesalinkBank>();
		public List<PesalinkEntry> Directory { get; set; } = new List<PesalinkEntry>();
	}

	public class PesalinkBank
	{
		public string Code { get; set; }
		public string Name { get; set; }
		public string SortCode { get; set; }
	}

	/// <summary>
	/// A mobile number (+254…), the name it is registered under and its accounts.
	/// </summary>
	public class PesalinkEntry
	{
		public string Mobile { get; set; }
		public string Name { get; set; }
		public List<PesalinkLink> Accounts { get; set; } = new List<PesalinkLink>();
	}

	public class PesalinkLink
	{
		public string Bank { get; set; }
		public string Number { get; set; }
		public bool Primary { get; set; }
	}

	/// <summary>
	/// A registration (REG) or deregistration (DEREG) under way, and the account validated for it.
	/// </summary>
	public class PendingPesalinkRegistration
	{
		public string Type { get; set; }
		public BankAccount Account { get; set; }
		public bool Primary { get; set; }
	}

	public class ValidatedPesalinkSend
	{
		public string Reference { get; set; }
		public BankAccount From { get; set; }
		public decimal Amount { get; set; }
		public PesalinkBank Bank { get; set; }
		public PesalinkLink Link { get; set; }
		public string RecipientName { get; set; }
		public string Type { get; set; }
		public string Reason { get; set; }
	}
}
