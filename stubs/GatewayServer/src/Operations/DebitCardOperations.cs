// Stand-in for the bank's gateway: the customer's debit cards (OP0150) on the accounts that have
// them (OP0805), and their management: freeze, stop and replace, activate (OP0151, OP0152), PIN
// reset with a one-time password (OP0153) and limits (OP0154, OP0155).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class DebitCardOperations
	{
		public const string Active = "active";
		public const string Inactive = "inactive";
		public const string Cancelled = "cancelled";

		/// <summary>
		/// The only way the app offers to get a replacement card.
		/// </summary>
		public const string CollectFromBranch = "COLLECT FROM BRANCH";

		/// <summary>
		/// A card frozen or stopped for one of these reasons was used for fraud: only the bank may
		/// release it.
		/// </summary>
		private static readonly string[] FraudReasons = { "6", "7" };

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0805", AccountsByFeature);
			gateway.Handle("OP0150", ListCards);
			gateway.Handle("OP0151", Initialise);
			gateway.Handle("OP0152", Execute);
			gateway.Handle("OP0153", ResetPin);
			gateway.Handle("OP0154", InitialiseLimits);
			gateway.Handle("OP0155", ExecuteLimits);
		}

		/// <summary>
		/// The customer's current and savings accounts that a feature (activity) may use; for the
		/// card pages (DCM_RETRIEVE_LINKED_DC) those that have a debit card.
		/// </summary>
		private static Reply AccountsByFeature(OperationContext context)
		{
			var customer = context.Customer;
			var accounts = customer.Accounts.Where(account => account.Type == "CASA"
				&& (context["activity"] != "DCM_RETRIEVE_LINKED_DC" || customer.DebitCards.Any(card => card.Account == account.Number)));
			return Reply.Success(null, new JObject { ["srcLst"] = new JArray(accounts.Select(account => GatewayFormat.Account(account, customer.FullName))) });
		}

		/// <summary>
		/// The cards on the customer's account actNo, stopped ones included.
		/// </summary>
		private static Reply ListCards(OperationContext context)
		{
			var customer = context.Customer;
			if (customer.Accounts.All(account => account.Number != context["actNo"]))
			{
				return Reply.Error("DCM00101", "This account is not one of yours.");
			}

			var cards = customer.DebitCards.Where(card => card.Account == context["actNo"]).Select(card => new JObject
			{
				["interCde"] = card.Account,
				["txtKey"] = card.Id,
				["mkedVal"] = card.Number.Substring(0, 6) + new string('*', card.Number.Length - 10) + card.Number.Substring(card.Number.Length - 4),
				["desc"] = card.Holder,
				["nxtField"] = card.StatusName,
				["actCde"] = card.Status,
				["crdExpir"] = card.Expiry,
				["reasonCde"] = card.ReasonCode
			});
			return Reply.Success(null, new JObject { ["itemLst"] = new JArray(cards) });
		}

		/// <summary>
		/// Starts freezing (FREEZE, an active card) or stopping and replacing (REPLACE, a card not
		/// stopped yet) the card txtKey: the reasons to choose from, and for a replacement how it
		/// is delivered. The execute that follows applies to this card.
		/// </summary>
		private static Reply Initialise(OperationContext context)
		{
			var card = FindCard(context, context["txtKey"]);
			var action = context["actCde"];
			if (card == null || !context.State.DebitCardReasons.TryGetValue(action ?? "", out var reasons))
			{
				return Reply.Error("DCM00102", "This card cannot be managed here.");
			}

			if (action == "FREEZE" ? card.Status != Active : card.Status == Cancelled)
			{
				return Reply.Error("DCM00103", $"The card ending {Last4(card)} is {card.StatusName.ToLowerInvariant()}, so it cannot be {(action == "FREEZE" ? "frozen" : "replaced")}.");
			}

			context.Session.DebitCardId = card.Id;
			context.Session.DebitCardAction = action;
			var data = new JObject
			{
				["pgHdr"] = action == "FREEZE"
					? "Freezing stops all payments and withdrawals with this card until you unfreeze it."
					: "The card is stopped at once, and a new card is made for you to collect at the branch you choose.",
				["rsn"] = new JArray(reasons.Select(reason => new JObject { ["txtKey"] = reason.Code, ["desc"] = reason.Description }))
			};
			if (action == "REPLACE")
			{
				data["dlvMthds"] = new JObject { ["txtKey"] = CollectFromBranch, ["desc"] = "Collect from a branch" };
			}

			return Reply.Success(null, data);
		}

		/// <summary>
		/// ACTIVATE the card txtKey (a new card, or a frozen one unless frozen for fraud); else
		/// the freeze or the stop and replacement that the latest initialise started, with the
		/// chosen reason (and the branch to collect the new card at).
		/// </summary>
		private static Reply Execute(OperationContext context)
		{
			if (context["actCde"] == "ACTIVATE")
			{
				var inactive = FindCard(context, context["txtKey"]);
				if (inactive == null || inactive.Status != Inactive)
				{
					return Reply.Error("DCM00104", "Only a frozen or new card can be activated.");
				}

				if (FraudReasons.Contains(inactive.ReasonCode))
				{
					return Reply.Error("DCM00105", "This card was blocked because of fraud. Please call the bank to release it.");
				}

				inactive.Status = Active;
				inactive.StatusName = "Active";
				inactive.ReasonCode = null;
				return Done(context, $"Your card ending {Last4(inactive)} is active. You can use it again.");
			}

			var card = FindCard(context, context.Session.DebitCardId);
			var action = context.Session.DebitCardAction;
			if (card == null || (action != "FREEZE" && action != "REPLACE"))
			{
				return Reply.Error("DCM00106", "Please choose the card and what to do with it again.");
			}

			if (context.State.DebitCardReasons[action].All(reason => reason.Code != context["reasonCde"]))
			{
				return Reply.Error("DCM00107", "Please choose a reason from the list.");
			}

			context.Session.DebitCardId = null;
			context.Session.DebitCardAction = null;
			if (action == "FREEZE")
			{
				card.Status = Inactive;
				card.StatusName = "Frozen";
				card.ReasonCode = context["reasonCde"];
				return Done(context, $"Your card ending {Last4(card)} is frozen. You can unfreeze it from Debit cards at any time.");
			}

			if (context["particulars"] != CollectFromBranch || string.IsNullOrWhiteSpace(context["brnCde"]))
			{
				return Reply.Error("DCM00108", "Please choose the branch where you will collect your new card.");
			}

			card.Status = Cancelled;
			card.StatusName = "Stopped";
			card.ReasonCode = context["reasonCde"];
			var replacement = new DebitCard
			{
				Id = "DC" + RandomNumberGenerator.GetInt32(100000, 1000000),
				Number = card.Number.Substring(0, 6) + RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6") + RandomNumberGenerator.GetInt32(0, 10000).ToString("D4"),
				Account = card.Account,
				Holder = card.Holder,
				Expiry = DateTime.Now.AddYears(4).ToString("MM/yy", CultureInfo.InvariantCulture),
				Status = Inactive,
				StatusName = "To collect at " + context["brnNm"],
				Limits = card.Limits.Select(limit => new CardLimit { Id = limit.Id, Name = limit.Name, Current = limit.Current, Minimum = limit.Minimum, Maximum = limit.Maximum }).ToList()
			};
			context.Customer.DebitCards.Add(replacement);
			return Done(context, $"Your card ending {Last4(card)} is stopped. Your new card ending {Last4(replacement)} will be ready to collect at {context["brnNm"]} in three working days; activate it once you have it.");
		}

		/// <summary>
		/// A new four-digit PIN for the active card txtKey, whose full number crdNo the customer
		/// confirms; it is set once the one-time password sent by SMS comes back.
		/// </summary>
		private static Reply ResetPin(OperationContext context)
		{
			var card = FindCard(context, context["txtKey"]);
			if (card == null || card.Status != Active)
			{
				return Reply.Error("DCM00109", "Only an active card's PIN can be reset.");
			}

			if ((context["crdNo"] ?? "").Replace(" ", "") != card.Number)
			{
				return Reply.Error("DCM00110", "The card number you entered is not the number of this card.");
			}

			var pin = context["pin"] ?? "";
			if (pin.Length != 4 || !pin.All(char.IsDigit))
			{
				return Reply.Error("DCM00111", "The PIN must be four digits.");
			}

			return context.HoldForOneTimePassword(context.Customer, () =>
			{
				card.Pin = pin;
				return Done(context, $"The new PIN of your card ending {Last4(card)} works from now on.");
			});
		}

		/// <summary>
		/// The limits of the active card txtKey: the contactless ones (taps) as plain numbers, the
		/// others (trans) as amounts in the account's currency. The limits execute that follows
		/// applies to this card.
		/// </summary>
		private static Reply InitialiseLimits(OperationContext context)
		{
			var card = FindCard(context, context["txtKey"]);
			if (card == null || card.Status != Active)
			{
				return Reply.Error("DCM00112", "Only an active card's limits can be changed.");
			}

			context.Session.DebitCardId = card.Id;
			context.Session.DebitCardAction = "LIMITS";
			var currency = Currency(context, card);
			return Reply.Success(null, new JObject
			{
				["taps"] = new JArray(card.Limits.Where(IsTap).Select(limit => new JObject
				{
					["txtKey"] = limit.Id,
					["curVal"] = limit.Current.ToString(CultureInfo.InvariantCulture),
					["minVal"] = limit.Minimum.ToString(CultureInfo.InvariantCulture),
					["maxVal"] = limit.Maximum.ToString(CultureInfo.InvariantCulture)
				})),
				["trans"] = new JArray(card.Limits.Where(limit => !IsTap(limit)).Select(limit => new JObject
				{
					["id"] = limit.Id,
					["current"] = GatewayFormat.Money(currency, limit.Current),
					["min"] = GatewayFormat.Money(currency, limit.Minimum),
					["max"] = GatewayFormat.Money(currency, limit.Maximum)
				}))
			});
		}

		/// <summary>
		/// New values (particulars) for the limits named in txtKey, both comma-separated in the
		/// same order, of the card the latest limits initialise named. Nothing changes unless
		/// every value is a whole number within its limit's range.
		/// </summary>
		private static Reply ExecuteLimits(OperationContext context)
		{
			var card = context.Session.DebitCardAction == "LIMITS" ? FindCard(context, context.Session.DebitCardId) : null;
			var ids = (context["txtKey"] ?? "").Split(',');
			var values = (context["particulars"] ?? "").Split(',');
			if (card == null || ids.Length != values.Length)
			{
				return Reply.Error("DCM00113", "Please open the card's limits again.");
			}

			var changes = new List<(CardLimit Limit, long Value)>();
			for (var index = 0; index < ids.Length; index++)
			{
				var limit = card.Limits.FirstOrDefault(candidate => candidate.Id == ids[index]);
				if (limit == null || !long.TryParse(values[index], NumberStyles.None, CultureInfo.InvariantCulture, out var value))
				{
					return Reply.Error("DCM00114", "A limit could not be read. Please enter whole numbers.");
				}

				if (value < limit.Minimum || value > limit.Maximum)
				{
					return Reply.Error("DCM00115", $"The {limit.Name} limit must be between {limit.Minimum:#,0} and {limit.Maximum:#,0}.");
				}

				changes.Add((limit, value));
			}

			changes.ForEach(change => change.Limit.Current = change.Value);
			context.Session.DebitCardId = null;
			context.Session.DebitCardAction = null;
			return Done(context, $"The limits of your card ending {Last4(card)} are updated.");
		}

		private static DebitCard FindCard(OperationContext context, string id)
		{
			return context.Customer.DebitCards.FirstOrDefault(card => card.Id == id);
		}

		private static bool IsTap(CardLimit limit)
		{
			return limit.Id.StartsWith("DC_LIMIT_TAP", StringComparison.Ordinal);
		}

		private static string Currency(OperationContext context, DebitCard card)
		{
			return context.Customer.Accounts.FirstOrDefault(account => account.Number == card.Account)?.Currency ?? context.State.Bank.Currency;
		}

		private static string Last4(DebitCard card)
		{
			return card.Number.Substring(card.Number.Length - 4);
		}

		private static Reply Done(OperationContext context, string message)
		{
			context.RecordActivity("Debit card", "Successful", OperationContext.NewReference());
			return Reply.Success(null, new JObject { ["txnMsg"] = message });
		}
	}
}
