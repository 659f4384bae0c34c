// Stand-in for the bank's gateway: the customer's saved beneficiaries of every kind (menu
// BEN_MGMT). OP0650 the kinds that can be added, OP0651 the list with the kinds, OP0652 one's
// details, OP0653 delete; adding is OP0661 (what the kind needs: countries, billers, networks),
// OP0662 review (refuses a nickname already used and what the kind's bank, biller or network does
// not know) and OP0663 save after a one-time password. GhIPSS instant payments: OP0669 the banks
// of the country that take part, OP0670 the name behind an account at one of them.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class BeneficiaryManagementOperations
	{
		/// <summary>
		/// The kinds the app lists (its keys), with the type each is saved under: a credit card is
		/// saved as the card payment's group BCD; RT is an account reached by GhIPSS instant payment.
		/// </summary>
		private static readonly (string Key, string Label, string Type)[] Kinds =
		{
			("IAC", "Account at this bank", "IAC"),
			("DAC", "Account at a bank in the country", "DAC"),
			("RT", "Instant payment (GhIPSS)", "RT"),
			("INTL", "Account abroad", "INTL"),
			("BP", "Biller", BillPaymentOperations.BillPaymentType),
			("PA", "Airtime", AirtimeOperations.AirtimeType),
			("BCP", "Credit card", CardPaymentOperations.Group)
		};

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0650", context => List(context, false));
			gateway.Handle("OP0651", context => List(context, true));
			gateway.Handle("OP0652", Details);
			gateway.Handle("OP0653", Delete);
			gateway.Handle("OP0661", Add);
			gateway.Handle("OP0662", Review);
			gateway.Handle("OP0663", Save);
			gateway.Handle("OP0669", InstantPaymentBanks);
			gateway.Handle("OP0670", VerifyAccount);
		}

		private static Reply List(OperationContext context, bool withBeneficiaries)
		{
			var beneficiaries = withBeneficiaries ? context.Customer.Beneficiaries.Where(item => KindOf(item) != default) : Enumerable.Empty<Beneficiary>();
			return Reply.Success(null, new JObject
			{
				["catLst"] = new JArray(Kinds.Select(kind => TypeValue(kind))),
				["bnfLst"] = new JArray(beneficiaries.Select(beneficiary => new JObject
				{
					["disLbl"] = beneficiary.Nickname ?? beneficiary.Name,
					["payId"] = beneficiary.Id,
					["actNo"] = beneficiary.Number,
					["payCat"] = KindOf(beneficiary).Key,
					["brnCde"] = beneficiary.BranchCode,
					["bilNm"] = beneficiary.Name,
					["city"] = beneficiary.City,
					["cntry"] = beneficiary.Country
				}))
			});
		}

		private static Reply Details(OperationContext context)
		{
			var beneficiary = context.Customer.Beneficiaries.FirstOrDefault(item => item.Id == context["payId"]);
			if (beneficiary == null || KindOf(beneficiary) == default)
			{
				return Reply.Error("BEN00652", "This beneficiary is no longer saved.");
			}

			return Reply.Success(null, Detail(context, beneficiary));
		}

		private static Reply Delete(OperationContext context)
		{
			var beneficiary = context.Customer.Beneficiaries.FirstOrDefault(item => item.Id == context["payId"]);
			if (beneficiary == null)
			{
				return Reply.Error("BEN00653", "This beneficiary is no longer saved.");
			}

			context.Customer.Beneficiaries.Remove(beneficiary);
			var nickname = beneficiary.Nickname ?? beneficiary.Name;
			return Reply.Success(null, new JObject { ["msg"] = $"{nickname} has been deleted.", ["benNkNm"] = nickname });
		}

		/// <summary>
		/// Starts a new beneficiary of the kind payTyp with what its capture screen offers.
		/// </summary>
		private static Reply Add(OperationContext context)
		{
			var kind = Kinds.FirstOrDefault(item => item.Key == context["payTyp"]);
			if (kind == default)
			{
				return Reply.Error("BEN00661", "Beneficiaries of this kind cannot be added.");
			}

			context.Session.NewBeneficiary = new PendingBeneficiary { Kind = kind.Key };
			var data = new JObject { ["payTyp"] = TypeValue(kind) };
			if (kind.Key == "BP" || kind.Key == "PA" || kind.Key == "BCP")
			{
				// The billers or networks as the payment screens get them (OP0631).
				context.Parameters["bilTyp"] = kind.Type;
				var payees = (JObject)context.Gateway.Handler("OP0631")(context).Data;
				data["bpJsonMod"] = new JObject { ["billCatLst"] = payees["billCatLst"], ["billLst"] = payees["billLst"], ["ownMobNum"] = context.Customer.Mobile };
			}
			else
			{
				data["ftJsonMod"] = new JObject
				{
					["cnrLst"] = new JArray(context.State.Bank.Countries.Select(country => new JObject { ["cntrCde"] = country.Code, ["cntrNam"] = country.Name }))
				};
			}

			return Reply.Success(null, data);
		}

		/// <summary>
		/// Checks the new beneficiary of the kind started (nkNm must be new among the customer's)
		/// and keeps it, under a new reference, for the save.
		/// </summary>
		private static Reply Review(OperationContext context)
		{
			var pending = context.Session.NewBeneficiary;
			if (pending == null)
			{
				return Reply.Error("BEN00662", "Please start adding the beneficiary again.");
			}

			var nickname = context["nkNm"]?.Trim();
			if (string.IsNullOrEmpty(nickname))
			{
				return Reply.Error("BEN00663", "Please enter a nickname for the beneficiary.");
			}

			if (context.Customer.Beneficiaries.Any(item => string.Equals(item.Nickname ?? item.Name, nickname, StringComparison.OrdinalIgnoreCase)))
			{
				return Reply.Error("BEN00664", $"You already have a beneficiary called {nickname}. Please choose another nickname.");
			}

			var kind = Kinds.First(item => item.Key == pending.Kind);
			var beneficiary = new Beneficiary { Type = kind.Type, Nickname = nickname };
			var refusal = kind.Key == "BP" || kind.Key == "PA" ? ReviewPayee(context, beneficiary) : ReviewAccount(context, kind.Key, beneficiary);
			if (refusal != null)
			{
				return refusal;
			}

			pending.Beneficiary = beneficiary;
			pending.Reference = OperationContext.NewReference();
			var data = Detail(context, beneficiary);
			data["txnRefNo"] = pending.Reference;
			return Reply.Success(null, data);
		}

		private static Reply ReviewPayee(OperationContext context, Beneficiary beneficiary)
		{
			var known = beneficiary.Type == AirtimeOperations.AirtimeType
				? context.State.AirtimeOperators.Any(item => item.Id == context["bilId"])
				: context.State.Billers.Any(item => item.Id == context["bilId"]);
			if (!known)
			{
				return Reply.Error("BEN00665", "Please choose the biller.");
			}

			beneficiary.Biller = context["bilId"];
			beneficiary.Number = context["refNo"]?.Trim();
			beneficiary.Name = string.IsNullOrWhiteSpace(context["blHodNm"]) ? beneficiary.Nickname : context["blHodNm"].Trim();
			return string.IsNullOrEmpty(beneficiary.Number) ? Reply.Error("BEN00666", "Please enter the reference.") : null;
		}

		/// <summary>
		/// An account (or card) number is needed; an account at this bank must exist, the bank and
		/// branch of one in the country must be known, a GhIPSS account must be one the switch
		/// knows at a bank that takes part, and a bank abroad is found by its SWIFT code.
		/// </summary>
		private static Reply ReviewAccount(OperationContext context, string kind, Beneficiary beneficiary)
		{
			beneficiary.Number = context["acctNo"]?.Trim();
			beneficiary.Name = string.IsNullOrWhiteSpace(context["payNm"]) ? beneficiary.Nickname : context["payNm"].Trim();
			if (string.IsNullOrEmpty(beneficiary.Number))
			{
				return Reply.Error("BEN00667", "Please enter the account number.");
			}

			var state = context.State;
			Bank bank;
			switch (kind)
			{
				case "IAC":
					bank = state.Bank;
					break;
				case "INTL":
					bank = state.OtherBanks.FirstOrDefault(item => item.SwiftCode == context["bnkSwCd"]);
					beneficiary.Address = context["add1"];
					beneficiary.City = context["add2"];
					beneficiary.Country = bank?.CountryCode;
					break;
				case "BCP":
					return CardPaymentOperations.FindCard(state, beneficiary.Number) == null ? Reply.Error("BEN00668", "There is no credit card of this bank with this number.") : null;
				default:
					bank = InstantPaymentBankList(state).FirstOrDefault(item => item.Code == context["cde"]);
					break;
			}

			if (bank == null || (kind == "DAC" && !bank.Branches.Any(branch => branch.Code == context["brnCde"])))
			{
				return Reply.Error("BEN00669", "Please choose the beneficiary's bank and branch.");
			}

			beneficiary.BankCode = bank.Code;
			beneficiary.BranchCode = kind == "DAC" ? context["brnCde"] : bank.Branches.FirstOrDefault()?.Code;
			var holder = AccountHolder(state, bank, beneficiary.Number);
			if ((bank == state.Bank || kind == "RT") && holder == null)
			{
				return Reply.Error("BEN00670", $"There is no account {beneficiary.Number} at {bank.Name}.");
			}

			beneficiary.Name = kind == "RT" ? holder : beneficiary.Name;
			return null;
		}

		/// <summary>
		/// Saves the reviewed beneficiary (txnRefNo) once the customer's one-time password is back.
		/// </summary>
		private static Reply Save(OperationContext context)
		{
			var pending = context.Session.NewBeneficiary;
			if (pending?.Beneficiary == null || pending.Reference != context["txnRefNo"])
			{
				return Reply.Error("BEN00671", "This beneficiary is no longer valid. Please add it again.");
			}

			context.Session.NewBeneficiary = null;
			var customer = context.Customer;
			return context.HoldForOneTimePassword(customer, () =>
			{
				var beneficiary = pending.Beneficiary;
				beneficiary.Id = "BEN" + (context.State.Customers.SelectMany(item => item.Beneficiaries)
					.Select(item => int.TryParse(item.Id?.Substring(3), out var number) ? number : 0).DefaultIfEmpty(0).Max() + 1).ToString("D4");
				customer.Beneficiaries.Add(beneficiary);
				return Reply.Success(null, new JObject { ["msg"] = $"{beneficiary.Nickname} has been saved.", ["benNkNm"] = beneficiary.Nickname });
			});
		}

		private static Reply InstantPaymentBanks(OperationContext context)
		{
			return Reply.Success(null, new JObject
			{
				["brnLst"] = new JArray(InstantPaymentBankList(context.State).Select(bank => new JObject
				{
					["bnkNam"] = bank.Name,
					["bnkCde"] = bank.Code,
					["swftCde"] = bank.SwiftCode,
					["cnt"] = bank.CountryCode,
					["brnNam"] = bank.Branches.FirstOrDefault()?.Name,
					["brnCde"] = bank.Branches.FirstOrDefault()?.Code,
					["cty"] = bank.Branches.FirstOrDefault()?.City
				}))
			});
		}

		private static Reply VerifyAccount(OperationContext context)
		{
			var bank = InstantPaymentBankList(context.State).FirstOrDefault(item => item.Code == context["bnkCde"]);
			var holder = bank == null ? null : AccountHolder(context.State, bank, context["actNo"]?.Trim());
			if (holder == null)
			{
				return Reply.Error("BEN00672", $"There is no account {context["actNo"]} at {bank?.Name ?? "this bank"}.");
			}

			return Reply.Success(null, new JObject { ["acctName"] = holder });
		}

		/// <summary>
		/// The banks of the country: this one and the others.
		/// </summary>
		private static IEnumerable<Bank> InstantPaymentBankList(BankState state)
		{
			return new[] { state.Bank }.Concat(state.OtherBanks.Where(bank => bank.CountryCode == state.Bank.CountryCode));
		}

		/// <summary>
		/// Who holds the account: at this bank, the customer with the current or savings account;
		/// elsewhere, the name the bank gave the switch.
		/// </summary>
		private static string AccountHolder(BankState state, Bank bank, string number)
		{
			if (bank == state.Bank)
			{
				return state.Customers.FirstOrDefault(customer => customer.Accounts.Any(account => account.Type == "CASA" && account.Number == number))?.FullName;
			}

			return number != null && bank.AccountHolders.TryGetValue(number, out var holder) ? holder : null;
		}

		/// <summary>
		/// The beneficiary as its details and the review show it (a RecipientDetailResponse).
		/// </summary>
		private static JObject Detail(OperationContext context, Beneficiary beneficiary)
		{
			var kind = KindOf(beneficiary);
			var data = new JObject { ["payTyp"] = TypeValue(kind), ["payId"] = beneficiary.Id, ["nkNm"] = beneficiary.Nickname ?? beneficiary.Name, ["stat"] = "ACTIVE" };
			if (kind.Key == "BP" || kind.Key == "PA")
			{
				var billerName = kind.Key == "PA"
					? context.State.AirtimeOperators.FirstOrDefault(item => item.Id == beneficiary.Biller)?.Name
					: context.State.Billers.FirstOrDefault(item => item.Id == beneficiary.Biller)?.Name;
				data["bpJsonMod"] = new JObject
				{
					["bilId"] = beneficiary.Biller,
					["BilNm"] = billerName,
					["BilTyp"] = kind.Label,
					["BenNm"] = beneficiary.Name,
					["refNoLst"] = new JArray(new JObject { ["displayLabel"] = kind.Key == "PA" ? "Mobile number" : "Reference", ["refNo"] = beneficiary.Number })
				};
				return data;
			}

			var bank = new[] { context.State.Bank }.Concat(context.State.OtherBanks).FirstOrDefault(item => item.Code == beneficiary.BankCode);
			var branch = bank?.Branches.FirstOrDefault(item => item.Code == beneficiary.BranchCode);
			data["ftJsonMod"] = new JObject
			{
				["benInfo"] = new JObject { ["disLbl"] = beneficiary.Nickname, ["payId"] = beneficiary.Id, ["actNo"] = beneficiary.Number, ["payCat"] = kind.Key, ["bilNm"] = beneficiary.Name, ["city"] = beneficiary.City, ["addr"] = beneficiary.Address },
				["bnkInfo"] = new JObject
				{
					["bnkNam"] = bank?.Name,
					["bnkCde"] = bank?.Code,
					["swftCde"] = bank?.SwiftCode,
					["cntry"] = bank?.CountryCode,
					["brnchNam"] = branch?.Name,
					["brnchCde"] = branch?.Code,
					["city"] = branch?.City
				}
			};
			return data;
		}

		private static (string Key, string Label, string Type) KindOf(Beneficiary beneficiary)
		{
			return Kinds.FirstOrDefault(kind => kind.Type == beneficiary.Type);
		}

		private static JObject TypeValue((string Key, string Label, string Type) kind)
		{
			return new JObject { ["typKey"] = kind.Key, ["typLabl"] = kind.Label };
		}
	}

	/// <summary>
	/// A beneficiary being added: its kind (OP0661), then, once reviewed, the beneficiary and the
	/// reference the save gives back.
	/// </summary>
	public class PendingBeneficiary
	{
		public string Kind { get; set; }
		public Beneficiary Beneficiary { get; set; }
		public string Reference { get; set; }
	}
}
