// Stand-in for the bank's gateway: transfers to an account at a bank in the country, to a saved
// beneficiary (OP0520 the beneficiaries and accounts, OP0521 the chosen pair, OP0522 validate,
// OP0523 execute) or once-off to a new one (OP0515, OP0516 validate, OP0517 execute, which saves
// the beneficiary when asked; Operations/InternationalTransferOperations hands on those of types
// other than INTL). Validate states the tariff of the transaction type and refuses an amount that
// with it is above the available balance or beyond the customer's limits; execute (after a
// one-time password for a customer whom the bank asks for one at login) debits amount and fee, and
// credits the account when it is at this bank.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class DomesticTransferOperations
	{
		/// <summary>
		/// The transaction type of the saved-beneficiary operations, which send none.
		/// </summary>
		private const string DomesticAccount = "DAC";

		/// <summary>
		/// The transaction limits these transfers are held to (Operations/TransactionLimitOperations).
		/// </summary>
		public const string LimitType = "FT_DAC";

		/// <summary>
		/// A transfer to another bank in the payment history (Operations/TransactionHistoryOperations.Types).
		/// </summary>
		public const string HistoryType = "IAC";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0520", Initialize);
			gateway.Handle("OP0521", SelectBeneficiaryAndFromAccount);
			gateway.Handle("OP0522", ValidateToBeneficiary);
			gateway.Handle("OP0523", Execute);
			gateway.Handle("OP0515", InitializeOnceOff);
			gateway.Handle("OP0516", ValidateOnceOff);
			gateway.Handle("OP0517", Execute);
		}

		/// <summary>
		/// The accounts to pay from and the customer's saved beneficiaries at banks in the country.
		/// </summary>
		private static Reply Initialize(OperationContext context)
		{
			var beneficiaries = context.Customer.Beneficiaries.Where(beneficiary => beneficiary.Type == DomesticAccount).Select(beneficiary => new JObject
			{
				["disLbl"] = beneficiary.Nickname,
				["payId"] = beneficiary.Id,
				["actNo"] = beneficiary.Number,
				["txnTyp"] = beneficiary.Type
			});
			return Reply.Success(null, new JObject
			{
				["srcLst"] = SourceAccounts(context),
				["payLst"] = new JArray(new JObject { ["payCat"] = DomesticAccount, ["bnfLst"] = new JArray(beneficiaries) })
			});
		}

		private static Reply SelectBeneficiaryAndFromAccount(OperationContext context)
		{
			var beneficiary = context.Customer.Beneficiaries.FirstOrDefault(item => item.Id == context["payId"]);
			var from = Accounts(context).FirstOrDefault(account => account.Number == context["frActNo"]);
			if (beneficiary == null || from == null)
			{
				return Reply.Error("DTR00521", "Please choose a beneficiary and one of your accounts.");
			}

			context.Session.DomesticTransfer = new DomesticTransfer { Type = beneficiary.Type, Beneficiary = beneficiary, From = from };
			return Reply.Success(null, new JObject
			{
				["payInfo"] = PayInfo(context, beneficiary),
				["currLst"] = new JArray(new JObject { ["curr"] = from.Currency }),
				["showInstantPay"] = false
			});
		}

		private static Reply ValidateToBeneficiary(OperationContext context)
		{
			var transfer = context.Session.DomesticTransfer;
			if (transfer?.Beneficiary == null)
			{
				return Reply.Error("DTR00522", "Please choose the beneficiary again.");
			}

			var refusal = Validate(context, transfer, context["txnNot"]);
			if (refusal != null)
			{
				return refusal;
			}

			return Reply.Success(null, new JObject
			{
				["payInfo"] = PayInfo(context, transfer.Beneficiary),
				["txnRefNo"] = transfer.Reference,
				["chrgMsg"] = ChargeMessage(context, transfer)
			});
		}

		/// <summary>
		/// The accounts to pay from for a once-off transfer of the type (txnTyp), in the bank's
		/// currency.
		/// </summary>
		private static Reply InitializeOnceOff(OperationContext context)
		{
			context.Session.DomesticTransfer = new DomesticTransfer { Type = context["txnTyp"] ?? DomesticAccount };
			var currency = context.State.Bank.Currency;
			return Reply.Success(null, new JObject
			{
				["paymentModel"] = new JObject
				{
					["srcLst"] = SourceAccounts(context),
					["currLst"] = new JArray(new JObject { ["key"] = currency, ["label"] = currency })
				}
			});
		}

		/// <summary>
		/// The new beneficiary's bank and branch must be known, and an account at this bank must
		/// exist; saveBen keeps the beneficiary (named payNm) once the transfer is made.
		/// </summary>
		private static Reply ValidateOnceOff(OperationContext context)
		{
			var transfer = context.Session.DomesticTransfer;
			if (transfer == null)
			{
				return Reply.Error("DTR00516", "Please start the transfer again.");
			}

			var bank = Banks(context).FirstOrDefault(item => item.Code == context["bnkCde"]);
			if (bank == null || !bank.Branches.Any(branch => branch.Code == context["brnCde"]))
			{
				return Reply.Error("DTR00517", "Please choose the beneficiary's bank and branch.");
			}

			var accountNumber = context["toAcctNo"]?.Trim();
			if (string.IsNullOrEmpty(accountNumber) || (bank == context.State.Bank && CreditedAccount(context, accountNumber) == null))
			{
				return Reply.Error("DTR00518", $"There is no account {accountNumber} at {bank.Name}.");
			}

			transfer.From = Accounts(context).FirstOrDefault(account => account.Number == context["frActNo"]);
			if (transfer.From == null)
			{
				return Reply.Error("DTR00519", "Please choose one of your accounts.");
			}

			var name = context["payNm"]?.Trim();
			if (string.IsNullOrEmpty(name))
			{
				return Reply.Error("DTR00520", "Please enter the beneficiary's name.");
			}

			transfer.Save = bool.TryParse(context["saveBen"], out var save) && save;
			transfer.Beneficiary = new Beneficiary { Type = transfer.Type, Nickname = name, Name = name, Number = accountNumber, BankCode = bank.Code, BranchCode = context["brnCde"] };
			var refusal = Validate(context, transfer, context["txnNote"]);
			if (refusal != null)
			{
				return refusal;
			}

			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = transfer.Reference,
				["chrgMsg"] = ChargeMessage(context, transfer),
				["payeeNkNm"] = name,
				["paymentModel"] = new JObject()
			});
		}

		/// <summary>
		/// Records the amount (txnAmt, in the source's currency) with the fee and a new reference;
		/// refuses an amount that is missing, not above zero, with the fee above the available
		/// balance, or beyond the customer's limits.
		/// </summary>
		private static Reply Validate(OperationContext context, DomesticTransfer transfer, string note)
		{
			if (!decimal.TryParse(context["txnAmt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("DTR00502", "Please enter an amount greater than zero.");
			}

			transfer.Amount = amount;
			transfer.Fee = context.State.Bank.TransferFees.TryGetValue(transfer.Type, out var fee) ? fee : 0m;
			if (transfer.Amount + transfer.Fee > transfer.From.AvailableBalance)
			{
				return BalanceRefusal(transfer);
			}

			var limitMessage = TransactionLimitOperations.Check(context, LimitType, amount);
			if (limitMessage != null)
			{
				return Reply.Error("DTR00506", limitMessage);
			}

			transfer.Note = note;
			transfer.Reference = OperationContext.NewReference();
			return null;
		}

		private static Reply Execute(OperationContext context)
		{
			var transfer = context.Session.DomesticTransfer;
			if (transfer?.Reference == null || transfer.Reference != context["txnRefNo"])
			{
				return Reply.Error("DTR00505", "This transfer is no longer valid. Please start it again.");
			}

			context.Session.DomesticTransfer = null;
			return context.CompleteAfterSecondFactor(context.Customer, () => Transfer(context, transfer));
		}

		/// <summary>
		/// Posts the amount and the fee on the source, the amount on the account when it is at this
		/// bank, and saves a new beneficiary when asked; the balance and the limits are checked
		/// again, as they may have changed since the validation.
		/// </summary>
		private static Reply Transfer(OperationContext context, DomesticTransfer transfer)
		{
			if (transfer.Amount + transfer.Fee > transfer.From.AvailableBalance)
			{
				return BalanceRefusal(transfer);
			}

			var limitMessage = TransactionLimitOperations.Check(context, LimitType, transfer.Amount);
			if (limitMessage != null)
			{
				return Reply.Error("DTR00506", limitMessage);
			}

			TransactionLimitOperations.Use(context, LimitType, transfer.Amount);

			var beneficiary = transfer.Beneficiary;
			var bank = Banks(context).First(item => item.Code == beneficiary.BankCode);
			var note = string.IsNullOrEmpty(transfer.Note) ? "" : " " + transfer.Note;
			var now = DateTime.Now;
			// A credit at this bank makes the payment a transfer within the bank in the history;
			// one to another bank is named there as a domestic transfer. The fee is no payment.
			var credited = bank == context.State.Bank ? CreditedAccount(context, beneficiary.Number) : null;
			transfer.From.Balance -= transfer.Amount + transfer.Fee;
			transfer.From.Transactions.Add(new AccountTransaction
			{
				Date = now, Description = $"Transfer to {beneficiary.Name}, {bank.Name}{note}", Amount = -transfer.Amount, Reference = transfer.Reference,
				Type = credited == null ? HistoryType : null, Beneficiary = credited == null ? beneficiary.Name : null
			});
			if (transfer.Fee > 0)
			{
				transfer.From.Transactions.Add(new AccountTransaction { Date = now, Description = "Transfer fee " + transfer.Reference, Amount = -transfer.Fee });
			}

			if (credited != null)
			{
				credited.Balance += transfer.Amount;
				credited.Transactions.Add(new AccountTransaction { Date = now, Description = $"Transfer from {context.Customer.FullName}{note}", Amount = transfer.Amount, Reference = transfer.Reference });
			}

			if (transfer.Save)
			{
				beneficiary.Id = "BEN" + OperationContext.NewReference().Substring(2);
				context.Customer.Beneficiaries.Add(beneficiary);
			}

			var currency = transfer.From.Currency;
			context.RecordActivity("Domestic transfer", "Successful", transfer.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = transfer.Reference,
				["txnMsg"] = $"{currency} {GatewayFormat.Amount(transfer.Amount)} was sent to {beneficiary.Name} at {bank.Name}." + (transfer.Fee > 0 ? $" A fee of {currency} {GatewayFormat.Amount(transfer.Fee)} was charged." : "")
			});
		}

		/// <summary>
		/// The beneficiary as the app shows it: nickname, name, account and bank.
		/// </summary>
		private static JObject PayInfo(OperationContext context, Beneficiary beneficiary)
		{
			var bank = Banks(context).FirstOrDefault(item => item.Code == beneficiary.BankCode);
			var branch = bank?.Branches.FirstOrDefault(item => item.Code == beneficiary.BranchCode);
			return new JObject
			{
				["payId"] = beneficiary.Id,
				["payNckNam"] = beneficiary.Nickname,
				["beneNam"] = beneficiary.Name,
				["actNo"] = beneficiary.Number,
				["mkdActNo"] = GatewayFormat.Mask(beneficiary.Number),
				["beneBank"] = new JObject
				{
					["bnkNam"] = bank?.Name,
					["bnkCde"] = bank?.Code,
					["swftCde"] = bank?.SwiftCode,
					["brnchNam"] = branch?.Name,
					["brnchCde"] = branch?.Code,
					["city"] = branch?.City
				}
			};
		}

		private static string ChargeMessage(OperationContext context, DomesticTransfer transfer)
		{
			return transfer.Fee > 0 ? $"A fee of {transfer.From.Currency} {GatewayFormat.Amount(transfer.Fee)} applies to this transfer." : "This transfer is free of charge.";
		}

		private static Reply BalanceRefusal(DomesticTransfer transfer)
		{
			var from = transfer.From;
			return Reply.Error("DTR00504", $"The amount and its fee of {from.Currency} {GatewayFormat.Amount(transfer.Fee)} are more than the available balance of your {from.Description} ({from.Currency} {GatewayFormat.Amount(from.AvailableBalance)}).");
		}

		/// <summary>
		/// This bank first, then the others.
		/// </summary>
		private static IEnumerable<Bank> Banks(OperationContext context)
		{
			return new[] { context.State.Bank }.Concat(context.State.OtherBanks);
		}

		/// <summary>
		/// The current or savings account with the number, whoever holds it at this bank.
		/// </summary>
		private static BankAccount CreditedAccount(OperationContext context, string number)
		{
			return context.State.Customers.SelectMany(customer => customer.Accounts).FirstOrDefault(account => account.Type == "CASA" && account.Number == number);
		}

		/// <summary>
		/// Domestic transfers are paid from current and savings accounts in the bank's currency.
		/// </summary>
		private static IEnumerable<BankAccount> Accounts(OperationContext context)
		{
			return context.Customer.Accounts.Where(account => account.Type == "CASA" && account.Currency == context.State.Bank.Currency);
		}

		private static JArray SourceAccounts(OperationContext context)
		{
			return new JArray(Accounts(context).Select(account => GatewayFormat.Account(account, context.Customer.FullName)));
		}
	}

	/// <summary>
	/// A domestic transfer under way: its transaction type, beneficiary (new and unsaved for a
	/// once-off one until Save is done) and source; Reference, Amount and Fee once validated.
	/// </summary>
	public class DomesticTransfer
	{
		public string Type { get; set; }
		public Beneficiary Beneficiary { get; set; }
		public BankAccount From { get; set; }
		public bool Save { get; set; }
		public decimal Amount { get; set; }
		public decimal Fee { get; set; }
		public string Note { get; set; }
		public string Reference { get; set; }
	}
}
