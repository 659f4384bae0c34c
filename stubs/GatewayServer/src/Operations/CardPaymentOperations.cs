// Stand-in for the bank's gateway: paying a credit card of this bank (payment group BCD). OP0600
// lists the customer's own cards and saved cards; OP0606 (an own card, with its minimum, statement
// and current balances), OP0605 (a saved card) and OP0633 (a card entered for this payment) give
// the accounts to pay from; OP0634 saves an entered card and OP0635 validates a payment to it,
// OP0602 one to the card chosen before; OP0603 (after a one-time password for a customer whom the
// bank asks for one at login) debits the account and lowers what the card owes, each with a
// posting under the payment's reference. A number that is no credit card of this bank is refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class CardPaymentOperations
	{
		public const string Group = "BCD";

		/// <summary>
		/// The payment's type in the history (TransactionHistoryOperations.Types).
		/// </summary>
		public const string HistoryType = "CCP";

		/// <summary>
		/// OP0602 and OP0603, shared with bill payments, are registered there (BillPaymentOperations).
		/// </summary>
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0600", Beneficiaries);
			gateway.Handle("OP0605", SavedCardDetails);
			gateway.Handle("OP0606", OwnCardDetails);
			gateway.Handle("OP0633", OnceOffDetails);
			gateway.Handle("OP0634", SaveCard);
			gateway.Handle("OP0635", ValidateOnceOff);
		}

		/// <summary>
		/// The saved beneficiaries of the group payGrp; for BCD the customer's own cards (with
		/// actNo) come first.
		/// </summary>
		private static Reply Beneficiaries(OperationContext context)
		{
			var lists = new JArray();
			if (context["payGrp"] == Group)
			{
				lists.Add(new JObject
				{
					["payCat"] = "My cards",
					["bnfLst"] = new JArray(context.Customer.Accounts.Where(account => account.Type == "CCD")
						.Select(card => new JObject { ["disLbl"] = card.Description, ["payId"] = card.Number, ["actNo"] = card.Number, ["txnTyp"] = Group }))
				});
			}

			lists.Add(new JObject
			{
				["payCat"] = "Saved",
				["bnfLst"] = new JArray(context.Customer.Beneficiaries.Where(beneficiary => beneficiary.Type == context["payGrp"])
					.Select(beneficiary => new JObject { ["disLbl"] = beneficiary.Name, ["payId"] = beneficiary.Id, ["txnTyp"] = beneficiary.Type }))
			});
			return Reply.Success(null, new JObject { ["catzedPayLst"] = lists });
		}

		/// <summary>
		/// The own card toActNo: what it owes (curBal), of which the last statement's part still
		/// unpaid (outStndBal, without the purchases since) and the minimum due.
		/// </summary>
		private static Reply OwnCardDetails(OperationContext context)
		{
			var card = context.Customer.Accounts.FirstOrDefault(account => account.Type == "CCD" && account.Number == context["toActNo"]);
			if (card == null)
			{
				return Reply.Error("CCP00606", "This card is not one of yours.");
			}

			context.Session.CardPayee = new CardPayment { Card = card, Name = card.Description };
			var unbilled = -card.Transactions.Where(posting => posting.Amount < 0).Sum(posting => posting.Amount);
			return Reply.Success(null, new JObject
			{
				["frActLst"] = GatewayFormat.FromAccounts(context.Customer),
				["pay"] = new JObject
				{
					["payId"] = card.Number,
					["payNckNam"] = card.Description,
					["creditCardAccountJSONBean"] = new JObject
					{
						["toAcctDisName"] = card.Description,
						["toAcct"] = GatewayFormat.Mask(card.CardNumber),
						["curr"] = card.Currency,
						["minPayAmt"] = GatewayFormat.Money(card.Currency, card.MinimumDue),
						["outStndBal"] = GatewayFormat.Money(card.Currency, Math.Max(0, card.Balance - unbilled)),
						["curBal"] = GatewayFormat.Money(card.Currency, card.Balance)
					}
				}
			});
		}

		/// <summary>
		/// The saved card payId, with its number masked as its reference.
		/// </summary>
		private static Reply SavedCardDetails(OperationContext context)
		{
			var saved = context.Customer.Beneficiaries.FirstOrDefault(beneficiary => beneficiary.Type == Group && beneficiary.Id == context["payId"]);
			if (saved == null)
			{
				return Reply.Error("CCP00605", "This card is not among your saved cards.");
			}

			var card = FindCard(context.State, saved.Number);
			if (card == null)
			{
				return NotACard(context, saved.Number);
			}

			context.Session.CardPayee = new CardPayment { Card = card, Name = saved.Name };
			return Reply.Success(null, new JObject
			{
				["frActLst"] = GatewayFormat.FromAccounts(context.Customer),
				["pay"] = new JObject
				{
					["payId"] = saved.Id,
					["payNckNam"] = saved.Name,
					["acctName"] = saved.Name,
					["crdNo"] = GatewayFormat.Mask(saved.Number),
					["refNo"] = new JObject { ["refNo"] = GatewayFormat.Mask(saved.Number), ["displayLabel"] = "Card number" }
				}
			});
		}

		private static Reply OnceOffDetails(OperationContext context)
		{
			context.Session.CardPayee = null;
			return Reply.Success(null, new JObject { ["frActLst"] = GatewayFormat.FromAccounts(context.Customer) });
		}

		/// <summary>
		/// Saves the card cardNo under the name cardNm, once.
		/// </summary>
		private static Reply SaveCard(OperationContext context)
		{
			var number = context["cardNo"]?.Replace(" ", "");
			if (FindCard(context.State, number) == null)
			{
				return NotACard(context, number);
			}

			if (!context.Customer.Beneficiaries.Any(beneficiary => beneficiary.Type == Group && beneficiary.Number == number))
			{
				context.Customer.Beneficiaries.Add(new Beneficiary { Id = "BEN" + OperationContext.NewReference().Substring(2), Type = Group, Name = context["cardNm"], Number = number });
			}

			return Reply.Success(null, new JObject { ["msg"] = $"{context["cardNm"]} was saved.", ["benNickName"] = context["cardNm"] });
		}

		private static Reply ValidateOnceOff(OperationContext context)
		{
			var number = context["cardNo"]?.Replace(" ", "");
			var card = FindCard(context.State, number);
			return card == null ? NotACard(context, number) : Validate(context, new CardPayment { Card = card, Name = context["cardNm"] });
		}

		internal static Reply Validate(OperationContext context)
		{
			var payee = context.Session.CardPayee;
			return payee == null ? Reply.Error("CCP00602", "Please choose the card to pay again.") : Validate(context, payee);
		}

		/// <summary>
		/// amt from the account frActNo, in its currency, at most its available balance.
		/// </summary>
		private static Reply Validate(OperationContext context, CardPayment payee)
		{
			var from = context.Customer.Accounts.FirstOrDefault(account => account.Type == "CASA" && account.Number == context["frActNo"]);
			if (from == null)
			{
				return Reply.Error("CCP00601", "Please choose one of your accounts to pay from.");
			}

			if (!decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("CCP00607", "Please enter an amount greater than zero.");
			}

			if (from.Currency != payee.Card.Currency)
			{
				return Reply.Error("CCP00603", $"A card in {payee.Card.Currency} is paid from an account in {payee.Card.Currency}.");
			}

			if (amount > from.AvailableBalance)
			{
				return MoreThanAvailable(from);
			}

			var payment = new CardPayment { Reference = OperationContext.NewReference(), From = from, Card = payee.Card, Name = payee.Name, Amount = amount, Note = context["pmtRem"] };
			context.Session.CardPayments[payment.Reference] = payment;
			return Reply.Success(null, new JObject { ["txnRefNo"] = payment.Reference });
		}

		internal static Reply Execute(OperationContext context)
		{
			if (!context.Session.CardPayments.Remove(context["txnRefNo"] ?? "", out var payment))
			{
				return Reply.Error("CCP00608", "This payment is no longer valid. Please start it again.");
			}

			return context.CompleteAfterSecondFactor(context.Customer, () => Pay(context, payment));
		}

		/// <summary>
		/// Debits the account and credits the card under the payment's reference; the balance is
		/// checked again, as it may have changed since the validation.
		/// </summary>
		private static Reply Pay(OperationContext context, CardPayment payment)
		{
			if (payment.Amount > payment.From.AvailableBalance)
			{
				return MoreThanAvailable(payment.From);
			}

			var note = string.IsNullOrEmpty(payment.Note) ? "" : " " + payment.Note;
			payment.From.Balance -= payment.Amount;
			payment.From.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Card payment to {payment.Name}{note}", Amount = -payment.Amount, Reference = payment.Reference, Type = HistoryType, Beneficiary = payment.Name });
			payment.Card.Balance -= payment.Amount;
			payment.Card.MinimumDue = Math.Max(0, payment.Card.MinimumDue - payment.Amount);
			payment.Card.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = "Payment received, thank you", Amount = payment.Amount, Reference = payment.Reference });
			context.RecordActivity("Credit card payment", "Successful", payment.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = payment.Reference,
				["txnMsg"] = $"{payment.From.Currency} {GatewayFormat.Amount(payment.Amount)} was paid to {payment.Name}."
			});
		}

		/// <summary>
		/// The credit card account of this bank with the card number, or null.
		/// </summary>
		internal static BankAccount FindCard(BankState state, string number)
		{
			return string.IsNullOrEmpty(number) ? null : state.Customers.SelectMany(customer => customer.Accounts).FirstOrDefault(account => account.Type == "CCD" && account.CardNumber == number);
		}

		private static Reply NotACard(OperationContext context, string number)
		{
			return Reply.Error("CCP00634", $"{number} is not a credit card of {context.State.Bank.Name}. Please check the card number.");
		}

		private static Reply MoreThanAvailable(BankAccount from)
		{
			return Reply.Error("CCP00604", $"The amount is more than the available balance of your {from.Description} ({from.Currency} {GatewayFormat.Amount(from.AvailableBalance)}).");
		}
	}

	/// <summary>
	/// A card being paid: the one chosen (Card, Name), then, once validated, the payment from an
	/// account that waits for its execute.
	/// </summary>
	public class CardPayment
	{
		public string Reference { get; set; }
		public BankAccount From { get; set; }
		public BankAccount Card { get; set; }
		public string Name { get; set; }
		public decimal Amount { get; set; }
		public string Note { get; set; }
	}
}
