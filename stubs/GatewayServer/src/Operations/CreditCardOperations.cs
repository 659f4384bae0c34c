// Stand-in for the bank's gateway: a credit card account's detail with its cards, reward points
// and limit-increase offer (OP0303), its unbilled transactions (OP0402) and billed statements
// (OP0403), and the offer accepted (after a one-time password) or declined (OP0309).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class CreditCardOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0303", Detail);
			gateway.Handle("OP0402", Unbilled);
			gateway.Handle("OP0403", Billed);
			gateway.Handle("OP0309", LimitIncrease);
		}

		private static Reply Detail(OperationContext context)
		{
			var account = Find(context, account => account.Number == context["actNo"]);
			if (account == null)
			{
				return NotFound();
			}

			var detail = new JObject
			{
				["actDetls"] = GatewayFormat.Account(account, context.Customer.FullName),
				["prmryCrdDtls"] = Card(account.Cards.First(card => card.Type == "PRI")),
				["suplCrdDtls"] = new JArray(account.Cards.Where(card => card.Type == "SUP").Select(card => Card(card))),
				["replCrdDtls"] = new JArray(account.Cards.Where(card => card.Type == "REP").Select(card => Card(card)))
			};
			if (account.RewardPoints != null)
			{
				var points = account.RewardPoints;
				detail["rewdPts"] = new JObject
				{
					["prevBal"] = points.PreviousBalance.ToString(CultureInfo.InvariantCulture),
					["ptsEarn"] = points.Earned.ToString(CultureInfo.InvariantCulture),
					["ptsRede"] = points.Redeemed.ToString(CultureInfo.InvariantCulture),
					["newBal"] = (points.PreviousBalance + points.Earned - points.Redeemed).ToString(CultureInfo.InvariantCulture)
				};
			}
			if (account.LimitIncreaseOffer != null)
			{
				detail["limitInc"] = new JObject { ["amt"] = GatewayFormat.Money(account.Currency, account.LimitIncreaseOffer.Value) };
			}

			return Reply.Success(null, detail);
		}

		/// <summary>
		/// The transactions posted since the last statement.
		/// </summary>
		private static Reply Unbilled(OperationContext context)
		{
			var account = Find(context, account => account.Number == context["actNo"]);
			if (account == null)
			{
				return NotFound();
			}

			return Reply.Success(null, new JObject { ["crdDetls"] = Card(account.Cards.First(card => card.Type == "PRI"), account.Currency, account.Transactions) });
		}

		/// <summary>
		/// The statement of the billing date bilDt, or the latest when none is given, with the
		/// dates of all the statements (latest first).
		/// </summary>
		private static Reply Billed(OperationContext context)
		{
			var account = Find(context, account => account.Number == context["actNo"]);
			if (account == null)
			{
				return NotFound();
			}

			var statements = account.Statements.OrderByDescending(statement => statement.Date).ToList();
			var statement = string.IsNullOrEmpty(context["bilDt"])
				? statements.FirstOrDefault()
				: statements.FirstOrDefault(item => GatewayFormat.Date(item.Date) == context["bilDt"]);
			if (statement == null)
			{
				return Reply.Error("CCD00403", "There is no statement for this date.");
			}

			return Reply.Success(null, new JObject
			{
				["bilDt"] = new JArray(statements.Select(item => GatewayFormat.Date(item.Date))),
				["crdDetls"] = Card(account.Cards.First(card => card.Type == "PRI"), account.Currency, statement.Transactions)
			});
		}

		/// <summary>
		/// setIfInterested Y accepts the offer with the new limit amt (above the current limit and
		/// at most the offer), after a one-time password; N declines it. Either way the offer is
		/// then gone.
		/// </summary>
		private static Reply LimitIncrease(OperationContext context)
		{
			var account = Find(context, account => account.CardNumber == context["crdNo"]);
			if (account == null)
			{
				return NotFound();
			}
			if (account.LimitIncreaseOffer == null)
			{
				return Reply.Error("CCD00310", "There is no credit limit offer for this card.");
			}

			if (context["setIfInterested"] == "N")
			{
				account.LimitIncreaseOffer = null;
				context.RecordActivity("Credit limit offer declined", "Successful", OperationContext.NewReference());
				return Reply.Success(null, new JObject { ["txnMsg"] = "You declined the credit limit offer." });
			}

			if (!decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var limit)
				|| limit <= account.CreditLimit || limit > account.LimitIncreaseOffer)
			{
				return Reply.Error("CCD00311", "The new credit limit must be above the current limit and at most the limit offered.");
			}

			return context.HoldForOneTimePassword(context.Customer, () =>
			{
				if (account.LimitIncreaseOffer == null)
				{
					return Reply.Error("CCD00310", "There is no credit limit offer for this card.");
				}

				account.CreditLimit = limit;
				account.LimitIncreaseOffer = null;
				var reference = OperationContext.NewReference();
				context.RecordActivity("Credit limit increased", "Successful", reference);
				return Reply.Success(null, new JObject
				{
					["txnMsg"] = $"The card's credit limit is now {account.Currency} {limit.ToString("#,0.00", CultureInfo.InvariantCulture)}.",
					["refNo"] = reference
				});
			});
		}

		/// <summary>
		/// A card, with the transactions given as its activity list (a payment to the card is a
		/// credit, CR; a purchase a debit, DR).
		/// </summary>
		private static JObject Card(CreditCard card, string currency = null, IEnumerable<AccountTransaction> transactions = null)
		{
			var json = new JObject
			{
				["crdNo"] = card.Number,
				["crdHlds"] = card.Holder,
				["mkdCrdNo"] = GatewayFormat.Mask(card.Number),
				["crdTyp"] = card.Type,
				["crdStCde"] = card.Status,
				["crdStDesc"] = card.StatusName,
				["crdExprDt"] = card.Expiry
			};
			if (transactions != null)
			{
				json["actActvLst"] = new JArray(transactions.OrderByDescending(transaction => transaction.Date).Select(transaction => new JObject
				{
					["dt"] = GatewayFormat.Date(transaction.Date),
					["refNo"] = transaction.Reference,
					["txnPrt"] = transaction.Description,
					["amt"] = GatewayFormat.Money(currency, Math.Abs(transaction.Amount)),
					["drcrFlg"] = transaction.Amount < 0 ? "DR" : "CR",
					["txnPostDt"] = GatewayFormat.Date(transaction.Date)
				}));
			}
			return json;
		}

		private static BankAccount Find(OperationContext context, Func<BankAccount, bool> match)
		{
			return context.Customer.Accounts.FirstOrDefault(account => account.Type == "CCD" && match(account));
		}

		private static Reply NotFound()
		{
			return Reply.Error("CCD00303", "This credit card account was not found.");
		}
	}

	/// <summary>
	/// A card of a credit card account: PRI the primary, SUP a supplementary card, REP a
	/// replacement; Status is active, inactive or cancelled; Expiry is dd/MM/yyyy.
	/// </summary>
	public class CreditCard
	{
		public string Number { get; set; }
		public string Holder { get; set; }
		public string Type { get; set; }
		public string Expiry { get; set; }
		public string Status { get; set; }
		public string StatusName { get; set; }
	}

	/// <summary>
	/// A billed statement: its billing date and the transactions it bills.
	/// </summary>
	public class CreditCardStatement
	{
		public DateTime Date { get; set; }
		public List<AccountTransaction> Transactions { get; set; } = new List<AccountTransaction>();
	}

	/// <summary>
	/// The card's reward points: the balance brought forward, the points earned and redeemed
	/// since; the new balance follows from them.
	/// </summary>
	public class CreditCardRewardPoints
	{
		public long PreviousBalance { get; set; }
		public long Earned { get; set; }
		public long Redeemed { get; set; }
	}
}
