// Stand-in for the bank's gateway: paying billers (payment group BP; CardPaymentOperations lists
// the saved ones with OP0600). OP0631 gives the billers by category with the accounts to pay from,
// OP0601 a saved biller, OP0607 the bill or the data bundles a biller presents for a reference,
// OP0632 validates a payment to a new biller, OP0602 one to the saved biller chosen before, and
// OP0603 executes it; OP0602 and OP0603 are shared with card payments, which get those of a card.
// Each reference is checked against its biller's rule; execute (after a one-time password for a
// customer whom the bank asks for one at login) debits the account with a bill payment posting,
// pays down a presented bill and saves the biller when the customer asked to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class BillPaymentOperations
	{
		/// <summary>
		/// The payment group (payGrp) and the history's transaction type of a bill payment.
		/// </summary>
		public const string BillPaymentType = "BP";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0631", Billers);
			gateway.Handle("OP0601", SelectSavedBiller);
			gateway.Handle("OP0607", QueryBiller);
			gateway.Handle("OP0632", ValidateNewBiller);
			gateway.Handle("OP0602", context => context.Session.CardPayee != null ? CardPaymentOperations.Validate(context) : ValidateSavedBiller(context));
			gateway.Handle("OP0603", context => context.Session.BillPayments.ContainsKey(context["txnRefNo"] ?? "") ? Execute(context) : CardPaymentOperations.Execute(context));
		}

		private static Reply Billers(OperationContext context)
		{
			return Reply.Success(null, new JObject
			{
				["billCatLst"] = new JArray(context.State.BillerCategories.Select(category => new JObject { ["typKey"] = category.Key, ["typLabl"] = category.Label })),
				["billLst"] = new JArray(context.State.Billers.Select(Biller)),
				["frActLst"] = GatewayFormat.FromAccounts(context.Customer),
				["ownMobNum"] = context.Customer.Mobile
			});
		}

		/// <summary>
		/// A saved biller with its saved reference; a biller that presents bills or bundles also
		/// sends its references (refLst) and bundles. It stays the session's chosen payee for
		/// OP0602.
		/// </summary>
		private static Reply SelectSavedBiller(OperationContext context)
		{
			var saved = context.Customer.Beneficiaries.FirstOrDefault(item => item.Type == BillPaymentType && item.Id == context["payId"]);
			var biller = saved == null ? null : context.State.Billers.FirstOrDefault(item => item.Id == saved.Biller);
			if (biller == null)
			{
				return Reply.Error("BPY00601", "This biller is no longer saved.");
			}

			context.Session.BillPayee = saved;
			context.Session.CardPayee = null;
			var pay = new JObject
			{
				["payId"] = saved.Id,
				["payNckNam"] = saved.Name,
				["bilrId"] = biller.Id,
				["bilrNam"] = biller.Name,
				["bilrTyp"] = biller.Category,
				["refNo"] = new JObject { ["displayLabel"] = biller.References.Last().Label, ["refNo"] = saved.Number }
			};
			if (biller.Presentment || biller.Bundles != null)
			{
				pay["refLst"] = new JArray(biller.References.Select(Reference));
			}

			if (biller.Bundles != null)
			{
				pay["bundle"] = Bundles(biller);
			}

			return Reply.Success(null, new JObject { ["pay"] = pay, ["frActLst"] = GatewayFormat.FromAccounts(context.Customer) });
		}

		/// <summary>
		/// What the biller presents for the reference (refNos): the data bundles on sale, or the
		/// bill of the account it names.
		/// </summary>
		private static Reply QueryBiller(OperationContext context)
		{
			var biller = context.State.Billers.FirstOrDefault(item => item.Id == context["bilId"]);
			if (biller == null)
			{
				return Reply.Error("BPY00607", "This biller is not available.");
			}

			var refused = RefusedReference(biller, context["refNos"], context.Parameters);
			if (refused != null)
			{
				return Reply.Error("BPY00608", refused);
			}

			if (biller.Bundles != null)
			{
				return Reply.Success(null, new JObject { ["bundle"] = Bundles(biller), ["billName"] = biller.Name, ["billerId"] = biller.Id });
			}

			var bill = biller.Bills.FirstOrDefault(item => item.Reference == context["refNos"]);
			if (bill == null)
			{
				return Reply.Error("BPY00609", $"{biller.Name} has no bill for {biller.References.Last().Label.ToLowerInvariant()} {context["refNos"]}.");
			}

			return Reply.Success(null, new JObject
			{
				["billName"] = biller.Name,
				["billerId"] = biller.Id,
				["name"] = new JObject { ["iD"] = "Account holder", ["name"] = bill.Name },
				["narration"] = bill.Narration,
				["billDueDt"] = GatewayFormat.Date(bill.DueDate),
				["outBalAmt"] = GatewayFormat.Money(biller.Currency, bill.Amount),
				["invoiceStatus"] = bill.Amount == 0 ? "Paid" : bill.Paid > 0 ? "PartiallyPaid" : "Active"
			});
		}

		/// <summary>
		/// A payment to a biller chosen from the list, with the reference entered (refno); the
		/// biller is saved under nickName at execute when saveBen is true.
		/// </summary>
		private static Reply ValidateNewBiller(OperationContext context)
		{
			var biller = context.State.Billers.FirstOrDefault(item => item.Id == context["bilId"]);
			if (biller == null)
			{
				return Reply.Error("BPY00632", "Please choose a biller.");
			}

			var refused = RefusedReference(biller, context["refno"], context.Parameters);
			if (refused != null)
			{
				return Reply.Error("BPY00608", refused);
			}

			bool.TryParse(context["saveBen"], out var save);
			var nickname = save ? context["nickName"] : null;
			if (save && string.IsNullOrWhiteSpace(nickname))
			{
				return Reply.Error("BPY00633", "Please give the biller a name to save it under.");
			}

			return Validate(context, biller, context["refno"], nickname ?? biller.Name, save);
		}

		/// <summary>
		/// A payment to the saved biller that OP0601 chose, with its saved reference.
		/// </summary>
		private static Reply ValidateSavedBiller(OperationContext context)
		{
			var saved = context.Session.BillPayee;
			var biller = saved == null ? null : context.State.Billers.FirstOrDefault(item => item.Id == saved.Biller);
			if (biller == null)
			{
				return Reply.Error("BPY00602", "Please choose the biller again.");
			}

			return Validate(context, biller, saved.Number, saved.Name, false);
		}

		/// <summary>
		/// Checks the account and the amount (amt; a data bundle costs its price, bunId) and keeps
		/// the payment under a new txnRefNo for its execute.
		/// </summary>
		private static Reply Validate(OperationContext context, Biller biller, string reference, string beneficiary, bool save)
		{
			var account = Accounts(context.Customer).FirstOrDefault(item => item.Number == context["frActNo"]);
			if (account == null)
			{
				return Reply.Error("BPY00634", "Please choose one of your accounts to pay from.");
			}

			decimal amount;
			BillerBundle bundle = null;
			if (biller.Bundles != null)
			{
				bundle = biller.Bundles.FirstOrDefault(item => item.Id == context["bunId"]);
				if (bundle == null)
				{
					return Reply.Error("BPY00635", "Please choose a data bundle.");
				}

				amount = bundle.Price;
			}
			else if (!decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount <= 0)
			{
				return Reply.Error("BPY00636", "Please enter an amount greater than zero.");
			}
			else if (amount < biller.MinimumAmount || amount > biller.MaximumAmount)
			{
				return Reply.Error("BPY00637", $"{biller.Name} takes payments from {biller.Currency} {GatewayFormat.Amount(biller.MinimumAmount)} to {biller.Currency} {GatewayFormat.Amount(biller.MaximumAmount)}.");
			}

			if (account.Currency != biller.Currency)
			{
				return Reply.Error("BPY00638", $"{biller.Name} is paid in {biller.Currency}. Please pay from a {biller.Currency} account.");
			}

			if (amount > account.AvailableBalance)
			{
				return Reply.Error("BPY00639", $"The amount is more than the available balance of your {account.Description} ({account.Currency} {GatewayFormat.Amount(account.AvailableBalance)}).");
			}

			var payment = new ValidatedBillPayment
			{
				Reference = OperationContext.NewReference(),
				Account = account,
				Biller = biller,
				BillerReference = reference,
				Beneficiary = beneficiary,
				Amount = amount,
				Bundle = bundle,
				Save = save
			};
			context.Session.BillPayments[payment.Reference] = payment;
			return Reply.Success(null, new JObject { ["txnRefNo"] = payment.Reference, ["curr"] = biller.Currency });
		}

		private static Reply Execute(OperationContext context)
		{
			if (!context.Session.BillPayments.Remove(context["txnRefNo"] ?? "", out var payment))
			{
				return Reply.Error("BPY00603", "This payment is no longer valid. Please start it again.");
			}

			return context.CompleteAfterSecondFactor(context.Customer, () => Pay(context, payment));
		}

		/// <summary>
		/// Debits the account (its balance is checked again, as it may have changed since the
		/// validation), pays down the bill and saves the biller if asked.
		/// </summary>
		private static Reply Pay(OperationContext context, ValidatedBillPayment payment)
		{
			var account = payment.Account;
			if (payment.Amount > account.AvailableBalance)
			{
				return Reply.Error("BPY00639", $"The amount is more than the available balance of your {account.Description} ({account.Currency} {GatewayFormat.Amount(account.AvailableBalance)}).");
			}

			var what = payment.Bundle == null ? payment.Biller.Name : $"{payment.Biller.Name} {payment.Bundle.Name}";
			account.Balance -= payment.Amount;
			account.Transactions.Add(new AccountTransaction
			{
				Date = DateTime.Now,
				Description = $"{what} {payment.BillerReference}",
				Amount = -payment.Amount,
				Reference = payment.Reference,
				Type = BillPaymentType,
				Beneficiary = payment.Beneficiary
			});

			var bill = payment.Biller.Bills.FirstOrDefault(item => item.Reference == payment.BillerReference);
			if (bill != null)
			{
				var paid = Math.Min(bill.Amount, payment.Amount);
				bill.Amount -= paid;
				bill.Paid += paid;
			}

			if (payment.Save && !context.Customer.Beneficiaries.Any(item => item.Type == BillPaymentType && item.Biller == payment.Biller.Id && item.Number == payment.BillerReference))
			{
				context.Customer.Beneficiaries.Add(new Beneficiary
				{
					Id = "BEN" + OperationContext.NewReference().Substring(2),
					Type = BillPaymentType,
					Name = payment.Beneficiary,
					Number = payment.BillerReference,
					Biller = payment.Biller.Id
				});
			}

			context.RecordActivity("Bill payment", "Successful", payment.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = payment.Reference,
				["txnMsg"] = $"{payment.Biller.Currency} {GatewayFormat.Amount(payment.Amount)} was paid to {what} for {payment.BillerReference}."
			});
		}

		/// <summary>
		/// Why the biller refuses the references, or null: the main reference (the last, refNo)
		/// comes as value, the others by their ids among the request's fields (a payment sends
		/// only the main one: the others were checked when the bill was asked for); each must be
		/// given when required, match its format, keep to its length and be one of its values.
		/// </summary>
		private static string RefusedReference(Biller biller, string value, IDictionary<string, string> fields)
		{
			foreach (var reference in biller.References.Where(item => item.Id == "refNo" || fields.ContainsKey(item.Id)))
			{
				var given = reference.Id == "refNo" ? value : (fields.TryGetValue(reference.Id, out var field) ? field : null);
				if (string.IsNullOrWhiteSpace(given))
				{
					if (reference.Required)
					{
						return $"Please enter the {reference.Label.ToLowerInvariant()}.";
					}

					continue;
				}

				if ((reference.Format != null && !Regex.IsMatch(given, reference.Format))
					|| (reference.Length != null && given.Length > reference.Length)
					|| (reference.Values.Count > 0 && !reference.Values.ContainsKey(given)))
				{
					return $"{given} is not a valid {reference.Label.ToLowerInvariant()} for {biller.Name}. {reference.HelpText}".TrimEnd();
				}
			}

			return null;
		}

		private static JObject Biller(Biller biller)
		{
			return new JObject
			{
				["bilNam"] = biller.Name,
				["bilId"] = biller.Id,
				["curr"] = biller.Currency,
				["bilTyp"] = biller.Category,
				["prFlg"] = biller.Presentment,
				["bundleFlg"] = biller.Bundles != null,
				["amtEdtFlg"] = biller.Bundles == null,
				["refLst"] = new JArray(biller.References.Select(Reference))
			};
		}

		private static JObject Reference(BillerReference reference)
		{
			return new JObject
			{
				["refId"] = reference.Id,
				["refLbl"] = reference.Label,
				["refHpTxt"] = reference.HelpText,
				["format"] = reference.Format,
				["length"] = reference.Length,
				["required"] = reference.Required,
				["refValLst"] = new JArray(reference.Values.Select(item => new JObject { ["key"] = item.Key, ["val"] = item.Value }))
			};
		}

		/// <summary>
		/// Each bundle with its one package at its price.
		/// </summary>
		private static JArray Bundles(Biller biller)
		{
			return new JArray(biller.Bundles.Select(bundle => new JObject
			{
				["bundleName"] = bundle.Name,
				["bundleID"] = bundle.Id,
				["packag"] = new JArray(new JObject
				{
					["packageName"] = bundle.Package,
					["packageID"] = bundle.Id,
					["amt"] = GatewayFormat.Money(biller.Currency, bundle.Price)
				})
			}));
		}


		private static IEnumerable<BankAccount> Accounts(Customer customer)
		{
			return customer.Accounts.Where(account => account.Type == "CASA");
		}
	}

	public class BillerCategory
	{
		public string Key { get; set; }
		public string Label { get; set; }
	}

	/// <summary>
	/// A biller the bank pays. Category is a BillerCategory's key; References are what identifies
	/// the customer to it, the main one (id refNo) last; a presentment biller has Bills by
	/// reference, a data bundle seller Bundles (null for any other biller).
	/// </summary>
	public class Biller
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Category { get; set; }
		public string Currency { get; set; }
		public bool Presentment { get; set; }
		public decimal MinimumAmount { get; set; }
		public decimal MaximumAmount { get; set; }
		public List<BillerReference> References { get; set; } = new List<BillerReference>();
		public List<Bill> Bills { get; set; } = new List<Bill>();
		public List<BillerBundle> Bundles { get; set; }
	}

	/// <summary>
	/// A reference a biller asks for: its rule is Format (a regular expression), Length (the most
	/// characters) and Values (the codes allowed, with their labels, for a choice).
	/// </summary>
	public class BillerReference
	{
		public string Id { get; set; }
		public string Label { get; set; }
		public string HelpText { get; set; }
		public string Format { get; set; }
		public int? Length { get; set; }
		public bool Required { get; set; }
		public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
	}

	/// <summary>
	/// The bill of one account at a presentment biller: Amount is what is still due.
	/// </summary>
	public class Bill
	{
		public string Reference { get; set; }
		public string Name { get; set; }
		public decimal Amount { get; set; }
		public decimal Paid { get; set; }
		public DateTime? DueDate { get; set; }
		public string Narration { get; set; }
	}

	/// <summary>
	/// A data bundle on sale, as one package at its price.
	/// </summary>
	public class BillerBundle
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Package { get; set; }
		public decimal Price { get; set; }
	}

	/// <summary>
	/// A bill payment that passed validation and waits for its execute.
	/// </summary>
	public class ValidatedBillPayment
	{
		public string Reference { get; set; }
		public BankAccount Account { get; set; }
		public Biller Biller { get; set; }
		public string BillerReference { get; set; }
		public string Beneficiary { get; set; }
		public decimal Amount { get; set; }
		public BillerBundle Bundle { get; set; }
		public bool Save { get; set; }
	}
}
