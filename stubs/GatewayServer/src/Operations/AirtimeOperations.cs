// Stand-in for the bank's gateway: buying airtime (payment type PA) through the payment
// operations: OP0600 the customer's saved airtime numbers, OP0631 the networks with the accounts
// to pay from and the customer's own number, OP0601 a saved number, OP0632 validate a purchase for
// a number typed or picked, OP0602 one for the saved number, OP0603 execute. A number must be a
// Kenyan mobile number on the chosen network's prefixes, and the amount within the network's
// limits; execute (after a one-time password for a customer whom the bank asks for one at login)
// debits the account with an airtime posting and saves the number when the customer asked to.
// These op codes also serve bill payments: a request that is not for airtime goes on to the
// handler registered before this one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class AirtimeOperations
	{
		/// <summary>
		/// The payment type (payTypCde, bilTyp) and the history's transaction type of airtime.
		/// </summary>
		public const string AirtimeType = "PA";

		private const string MobileNumberLabel = "Mobile number";

		/// <summary>
		/// Register after the other payment operations, which it hands what is not airtime.
		/// </summary>
		public static void Register(BankGateway gateway)
		{
			Serve(gateway, "OP0600", context => context["payTypCde"] == AirtimeType, SavedNumbers);
			Serve(gateway, "OP0631", context => context["bilTyp"] == AirtimeType, Operators);
			// OP0602 pays the payee chosen last: the saved number OP0601 chose (none when it chose
			// another kind of payee), unless a credit card was chosen since.
			Serve(gateway, "OP0601", context => (context.Session.AirtimeBeneficiary = SavedNumber(context.Customer, context["payId"])) != null, SelectSavedNumber);
			Serve(gateway, "OP0632", context => context.State.AirtimeOperators.Any(item => item.Id == context["bilId"]), ValidateNewNumber);
			Serve(gateway, "OP0602", context => context.Session.AirtimeBeneficiary != null && context.Session.CardPayee == null, ValidateSavedNumber);
			Serve(gateway, "OP0603", context => context.Session.AirtimePurchases.ContainsKey(context["txnRefNo"] ?? ""), Execute);
		}

		private static void Serve(BankGateway gateway, string opCode, Func<OperationContext, bool> isAirtime, OperationHandler airtime)
		{
			var other = gateway.Handler(opCode);
			gateway.Handle(opCode, context => isAirtime(context) || other == null ? airtime(context) : other(context));
		}

		private static Reply SavedNumbers(OperationContext context)
		{
			return Reply.Success(null, new JObject
			{
				["catzedPayLst"] = new JArray(new JObject
				{
					["payCat"] = AirtimeType,
					["bnfLst"] = new JArray(context.Customer.Beneficiaries.Where(item => item.Type == AirtimeType).Select(beneficiary => new JObject
					{
						["disLbl"] = beneficiary.Name,
						["payId"] = beneficiary.Id,
						["actNo"] = beneficiary.Number,
						["txnTyp"] = AirtimeType
					}))
				})
			});
		}

		/// <summary>
		/// The networks, each asking whether the airtime is for the customer's own number (which
		/// the app asks first) and for the mobile number.
		/// </summary>
		private static Reply Operators(OperationContext context)
		{
			return Reply.Success(null, new JObject
			{
				["billCatLst"] = new JArray(new JObject { ["typKey"] = AirtimeType, ["typLabl"] = "Airtime" }),
				["billLst"] = new JArray(context.State.AirtimeOperators.Select(network => new JObject
				{
					["bilNam"] = network.Name,
					["bilId"] = network.Id,
					["curr"] = network.Currency,
					["bilTyp"] = AirtimeType,
					["amtEdtFlg"] = true,
					["refLst"] = new JArray(
						new JObject
						{
							["refId"] = "ownOth", ["refLbl"] = "Buy for", ["required"] = true,
							["refValLst"] = new JArray(new JObject { ["key"] = "OWN", ["val"] = "My number" }, new JObject { ["key"] = "OTH", ["val"] = "Another number" })
						},
						new JObject { ["refId"] = "refNo", ["refLbl"] = MobileNumberLabel, ["refHpTxt"] = "Such as 0712345678", ["length"] = 13, ["required"] = true })
				})),
				["frActLst"] = GatewayFormat.FromAccounts(context.Customer),
				["ownMobNum"] = context.Customer.Mobile
			});
		}

		/// <summary>
		/// A saved number with its network; it stays the session's choice for OP0602.
		/// </summary>
		private static Reply SelectSavedNumber(OperationContext context)
		{
			var beneficiary = context.Session.AirtimeBeneficiary;
			var network = context.State.AirtimeOperators.FirstOrDefault(item => item.Id == beneficiary?.Biller);
			if (network == null)
			{
				return Reply.Error("AIR00601", "This number is no longer saved.");
			}

			context.Session.CardPayee = null;
			return Reply.Success(null, new JObject
			{
				["pay"] = new JObject
				{
					["payId"] = beneficiary.Id,
					["payNckNam"] = beneficiary.Name,
					["bilrId"] = network.Id,
					["bilrNam"] = network.Name,
					["bilrTyp"] = AirtimeType,
					["refNo"] = new JObject { ["displayLabel"] = MobileNumberLabel, ["refNo"] = beneficiary.Number }
				},
				["frActLst"] = GatewayFormat.FromAccounts(context.Customer)
			});
		}

		/// <summary>
		/// A purchase for the number refno on the network bilId; the number is saved under
		/// nickName at execute when saveBen is true.
		/// </summary>
		private static Reply ValidateNewNumber(OperationContext context)
		{
			context.Session.AirtimeBeneficiary = null;
			bool.TryParse(context["saveBen"], out var save);
			var nickname = save ? context["nickName"] : null;
			if (save && string.IsNullOrWhiteSpace(nickname))
			{
				return Reply.Error("AIR00632", "Please give the number a name to save it under.");
			}

			var network = context.State.AirtimeOperators.FirstOrDefault(item => item.Id == context["bilId"]);
			if (network == null)
			{
				return Reply.Error("AIR00631", "Please choose a network.");
			}

			return Validate(context, network, context["refno"], nickname, save);
		}

		private static Reply ValidateSavedNumber(OperationContext context)
		{
			var beneficiary = context.Session.AirtimeBeneficiary;
			var network = context.State.AirtimeOperators.FirstOrDefault(item => item.Id == beneficiary?.Biller);
			if (network == null)
			{
				return Reply.Error("AIR00601", "This number is no longer saved.");
			}

			return Validate(context, network, beneficiary.Number, beneficiary.Name, false);
		}

		/// <summary>
		/// Checks the number against the network, the amount (amt) against the network's limits
		/// and the account's available balance, and keeps the purchase under a new txnRefNo for
		/// its execute.
		/// </summary>
		private static Reply Validate(OperationContext context, AirtimeOperator network, string number, string nickname, bool save)
		{
			var match = Regex.Match((number ?? "").Replace(" ", ""), @"^(?:\+254|254|0)(\d{9})$");
			if (!match.Success)
			{
				return Reply.Error("AIR00633", $"{number} is not a mobile number. Please enter it as 07XXXXXXXX or +2547XXXXXXXX.");
			}

			var localNumber = "0" + match.Groups[1].Value;
			if (!network.Prefixes.Any(prefix => match.Groups[1].Value.StartsWith(prefix)))
			{
				return Reply.Error("AIR00634", $"{localNumber} is not on the {network.Name} network.");
			}

			var account = Accounts(context.Customer).FirstOrDefault(item => item.Number == context["frActNo"]);
			if (account == null)
			{
				return Reply.Error("AIR00635", "Please choose one of your accounts to pay from.");
			}

			if (!decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("AIR00636", "Please enter an amount greater than zero.");
			}

			if (amount < network.MinimumAmount || amount > network.MaximumAmount)
			{
				return Reply.Error("AIR00637", $"{network.Name} airtime is sold from {network.Currency} {GatewayFormat.Amount(network.MinimumAmount)} to {network.Currency} {GatewayFormat.Amount(network.MaximumAmount)}.");
			}

			if (account.Currency != network.Currency)
			{
				return Reply.Error("AIR00638", $"{network.Name} airtime is paid in {network.Currency}. Please pay from a {network.Currency} account.");
			}

			if (amount > account.AvailableBalance)
			{
				return Reply.Error("AIR00639", $"The amount is more than the available balance of your {account.Description} ({account.Currency} {GatewayFormat.Amount(account.AvailableBalance)}).");
			}

			var purchase = new ValidatedAirtimePurchase { Reference = OperationContext.NewReference(), Account = account, Network = network, Number = localNumber, Nickname = nickname, Amount = amount, Save = save };
			context.Session.AirtimePurchases[purchase.Reference] = purchase;
			return Reply.Success(null, new JObject { ["txnRefNo"] = purchase.Reference, ["curr"] = network.Currency });
		}

		private static Reply Execute(OperationContext context)
		{
			if (!context.Session.AirtimePurchases.Remove(context["txnRefNo"] ?? "", out var purchase))
			{
				return Reply.Error("AIR00603", "This purchase is no longer valid. Please start it again.");
			}

			return context.CompleteAfterSecondFactor(context.Customer, () => Buy(context, purchase));
		}

		/// <summary>
		/// Debits the account (its balance is checked again, as it may have changed since the
		/// validation) and saves the number if asked, once for each network and number.
		/// </summary>
		private static Reply Buy(OperationContext context, ValidatedAirtimePurchase purchase)
		{
			var account = purchase.Account;
			if (purchase.Amount > account.AvailableBalance)
			{
				return Reply.Error("AIR00639", $"The amount is more than the available balance of your {account.Description} ({account.Currency} {GatewayFormat.Amount(account.AvailableBalance)}).");
			}

			account.Balance -= purchase.Amount;
			account.Transactions.Add(new AccountTransaction
			{
				Date = DateTime.Now,
				Description = $"{purchase.Network.Name} airtime {purchase.Number}",
				Amount = -purchase.Amount,
				Reference = purchase.Reference,
				Type = AirtimeType,
				Beneficiary = purchase.Nickname ?? purchase.Number
			});

			var beneficiaries = context.Customer.Beneficiaries;
			if (purchase.Save && !beneficiaries.Any(item => item.Type == AirtimeType && item.Biller == purchase.Network.Id && item.Number == purchase.Number))
			{
				beneficiaries.Add(new Beneficiary { Id = "BEN" + OperationContext.NewReference().Substring(2), Type = AirtimeType, Name = purchase.Nickname, Number = purchase.Number, Biller = purchase.Network.Id });
			}

			context.RecordActivity("Airtime purchase", "Successful", purchase.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = purchase.Reference,
				["txnMsg"] = $"{purchase.Network.Currency} {GatewayFormat.Amount(purchase.Amount)} of {purchase.Network.Name} airtime was sent to {purchase.Number}."
			});
		}

		private static Beneficiary SavedNumber(Customer customer, string id)
		{
			return customer.Beneficiaries.FirstOrDefault(item => item.Type == AirtimeType && item.Id == id);
		}


		private static IEnumerable<BankAccount> Accounts(Customer customer)
		{
			return customer.Accounts.Where(account => account.Type == "CASA");
		}
	}

	/// <summary>
	/// A mobile network the bank sells airtime of: the numbers it serves start (after 0 or +254)
	/// with one of its Prefixes, and it sells amounts from MinimumAmount to MaximumAmount.
	/// </summary>
	public class AirtimeOperator
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Currency { get; set; }
		public List<string> Prefixes { get; set; } = new List<string>();
		public decimal MinimumAmount { get; set; }
		public decimal MaximumAmount { get; set; }
	}

	/// <summary>
	/// An airtime purchase that passed validation and waits for its execute; Number is local
	/// (07XXXXXXXX).
	/// </summary>
	public class ValidatedAirtimePurchase
	{
		public string Reference { get; set; }
		public BankAccount Account { get; set; }
		public AirtimeOperator Network { get; set; }
		public string Number { get; set; }
		public string Nickname { get; set; }
		public decimal Amount { get; set; }
		public bool Save { get; set; }
	}
}
