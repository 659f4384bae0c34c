// Stand-in for the bank's gateway: payments to accounts at banks abroad, to a saved beneficiary
// (OP0530 the beneficiaries and accounts, OP0531 the chosen pair's currencies, charges and
// reasons, OP0532 validate, OP0533 execute) or once-off to a new one (OP0515 of txnTyp INTL, OP0516
// validate, OP0517 execute, which saves the beneficiary when asked); the bank's rate to negotiate
// against (OP0535) and the banks' branches by SWIFT code (OP0665). The amount, in the currency
// chosen, costs the account its equivalent at the bank's rate (bank.exchangeRates) or at a rate
// negotiated with its reference; validate refuses an amount that with the charges of who pays
// them is above the available balance; execute (after a one-time password for a customer whom the
// bank asks for one at login) debits the equivalent and the charges.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class InternationalTransferOperations
	{
		/// <summary>
		/// The transaction type of payments abroad and of their beneficiaries.
		/// </summary>
		private const string International = "INTL";

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0530", Initialize);
			gateway.Handle("OP0531", SelectBeneficiaryAndFromAccount);
			gateway.Handle("OP0532", ValidateToBeneficiary);
			gateway.Handle("OP0533", Execute);
			gateway.Handle("OP0535", NegotiatedRate);
			gateway.Handle("OP0665", ListBranches);

			// The once-off operations serve the transfers at home too, through the handlers
			// registered before: the latest OP0515's txnTyp decides whose the validate and execute
			// that follow are.
			var otherInitialize = gateway.Handler("OP0515");
			gateway.Handle("OP0515", context =>
			{
				context.Session.InternationalPayment = null;
				return context["txnTyp"] == International ? InitializeOnceOff(context) : Other(otherInitialize, context);
			});
			var otherValidate = gateway.Handler("OP0516");
			gateway.Handle("OP0516", context => context.Session.InternationalPayment?.OnceOff == true ? ValidateOnceOff(context) : Other(otherValidate, context));
			var otherExecute = gateway.Handler("OP0517");
			gateway.Handle("OP0517", context => context.Session.InternationalPayment?.OnceOff == true ? Execute(context) : Other(otherExecute, context));
		}

		/// <summary>
		/// The accounts to pay from and the customer's saved beneficiaries abroad.
		/// </summary>
		private static Reply Initialize(OperationContext context)
		{
			var beneficiaries = context.Customer.Beneficiaries.Where(beneficiary => beneficiary.Type == International).Select(beneficiary => new JObject
			{
				["disLbl"] = beneficiary.Nickname,
				["payId"] = beneficiary.Id,
				["actNo"] = beneficiary.Number,
				["txnTyp"] = beneficiary.Type
			});
			return Reply.Success(null, new JObject
			{
				["srcLst"] = SourceAccounts(context),
				["payLst"] = new JArray(new JObject { ["payCat"] = International, ["bnfLst"] = new JArray(beneficiaries) })
			});
		}

		private static Reply SelectBeneficiaryAndFromAccount(OperationContext context)
		{
			var beneficiary = context.Customer.Beneficiaries.FirstOrDefault(item => item.Type == International && item.Id == context["payId"]);
			var from = Accounts(context).FirstOrDefault(account => account.Number == context["frActNo"]);
			if (beneficiary == null || from == null)
			{
				return Reply.Error("ITR00531", "Please choose a beneficiary and one of your accounts.");
			}

			context.Session.InternationalPayment = new InternationalPayment { Beneficiary = beneficiary, From = from };
			return Reply.Success(null, new JObject
			{
				["currLst"] = new JArray(Currencies(context).Select(currency => new JObject { ["curr"] = currency })),
				["chrgesDesc"] = Charges(context),
				["payRsonDtls"] = Reasons(context),
				["enableNegoRate"] = true,
				["localCurr"] = context.State.Bank.Currency
			});
		}

		private static Reply ValidateToBeneficiary(OperationContext context)
		{
			var payment = context.Session.InternationalPayment;
			if (payment == null || payment.OnceOff)
			{
				return Reply.Error("ITR00532", "Please choose the beneficiary again.");
			}

			var refusal = Validate(context, payment, context["chDesc"], context["payRson"], context["rem1"], context["txnNot"]);
			if (refusal != null)
			{
				return refusal;
			}

			var bank = BankOf(context, payment.Beneficiary);
			var branch = bank.Branches.FirstOrDefault(item => item.Code == payment.Beneficiary.BranchCode);
			var data = new JObject
			{
				["chrgesDesc"] = Charge(payment.Charge),
				["remInfo"] = new JObject { ["part1"] = payment.Remittance },
				["payRson"] = payment.Reason,
				["txnAmt"] = GatewayFormat.Money(payment.Currency, payment.Amount),
				["curr"] = payment.Currency,
				["payInfo"] = new JObject
				{
					["payId"] = payment.Beneficiary.Id,
					["payNckNam"] = payment.Beneficiary.Nickname,
					["beneNam"] = payment.Beneficiary.Name,
					["mkdActNo"] = GatewayFormat.Mask(payment.Beneficiary.Number),
					["actNo"] = payment.Beneficiary.Number,
					["addr"] = payment.Beneficiary.Address,
					["cntry"] = payment.Beneficiary.Country,
					["beneBank"] = new JObject
					{
						["bnkNam"] = bank.Name,
						["swftCde"] = bank.SwiftCode,
						["addr"] = branch?.Address,
						["cntry"] = bank.CountryCode,
						["brnchNam"] = branch?.Name,
						["city"] = branch?.City
					}
				},
				["txnNot"] = payment.Note,
				["txnRefNo"] = payment.Reference,
				["chrgMsg"] = ChargeMessage(payment)
			};
			AddConversion(data, payment, "fxRate");
			return Reply.Success(null, data);
		}

		/// <summary>
		/// The accounts, currencies, charges and reasons of a payment to a new beneficiary, and the
		/// countries whose banks it reaches.
		/// </summary>
		private static Reply InitializeOnceOff(OperationContext context)
		{
			context.Session.InternationalPayment = new InternationalPayment { OnceOff = true };
			var countries = context.State.InternationalTransfer.Countries;
			return Reply.Success(null, new JObject
			{
				["paymentModel"] = new JObject
				{
					["srcLst"] = SourceAccounts(context),
					["currLst"] = new JArray(Currencies(context).Select(currency => new JObject { ["key"] = currency, ["label"] = currency })),
					["chrgesDesc"] = Charges(context),
					["payRsonDtls"] = Reasons(context)
				},
				["ftJsonMod"] = new JObject
				{
					["cnrLst"] = new JArray(countries.Select(country => new JObject { ["cntrCde"] = country.Key, ["cntrNam"] = country.Value })),
					["cleNetLst"] = new JArray()
				},
				["enableNegoRate"] = true,
				["localCurr"] = context.State.Bank.Currency
			});
		}

		/// <summary>
		/// The new beneficiary's bank is known by its SWIFT code (bnkSwCd), its branch by name or
		/// city; saveBen keeps the beneficiary (named payNm) once the payment is made.
		/// </summary>
		private static Reply ValidateOnceOff(OperationContext context)
		{
			var payment = context.Session.InternationalPayment;
			var bank = context.State.OtherBanks.FirstOrDefault(item => string.Equals(item.SwiftCode, context["bnkSwCd"]?.Trim(), StringComparison.OrdinalIgnoreCase));
			if (bank == null || bank.CountryCode == context.State.Bank.CountryCode)
			{
				return Reply.Error("ITR00516", "Please choose the beneficiary's bank abroad by its SWIFT code.");
			}

			var accountNumber = context["toAcctNo"]?.Trim();
			var name = context["payNm"]?.Trim();
			if (string.IsNullOrEmpty(accountNumber) || string.IsNullOrEmpty(name))
			{
				return Reply.Error("ITR00517", "Please enter the beneficiary's name and account number or IBAN.");
			}

			payment.From = Accounts(context).FirstOrDefault(account => account.Number == context["frActNo"]);
			if (payment.From == null)
			{
				return Reply.Error("ITR00519", "Please choose one of your accounts.");
			}

			var branch = bank.Branches.FirstOrDefault(item => item.Name == context["brnNm"]) ?? bank.Branches.FirstOrDefault(item => item.City == context["bnkAd1"]) ?? bank.Branches.First();
			var address = string.Join(", ", new[] { context["add1"], context["add2"] }.Where(line => !string.IsNullOrWhiteSpace(line)).Select(line => line.Trim()));
			payment.Save = bool.TryParse(context["saveBen"], out var save) && save;
			payment.Beneficiary = new Beneficiary
			{
				Type = International,
				Nickname = string.IsNullOrWhiteSpace(context["nickName"]) ? name : context["nickName"].Trim(),
				Name = name,
				Number = accountNumber,
				BankCode = bank.Code,
				BranchCode = branch.Code,
				Address = address,
				City = context["add3"]?.Trim(),
				Country = context["cnt"]
			};
			var refusal = Validate(context, payment, context["dtlchrg"], context["payRson"], context["rem1"], context["txnNote"]);
			if (refusal != null)
			{
				return refusal;
			}

			var paymentModel = new JObject
			{
				["payRson"] = payment.Reason,
				["chrgesDsc"] = Charge(payment.Charge),
				["remInfo"] = new JObject { ["part1"] = payment.Remittance },
				["txnNot"] = payment.Note,
				["txnAmt"] = GatewayFormat.Money(payment.Currency, payment.Amount)
			};
			AddConversion(paymentModel, payment, "fxRt");
			return Reply.Success(null, new JObject
			{
				["paymentModel"] = paymentModel,
				["ftJsonMod"] = new JObject
				{
					["benInfo"] = new JObject { ["bilNm"] = name, ["actNo"] = accountNumber, ["addr"] = address, ["cntry"] = payment.Beneficiary.Country },
					["bnkInfo"] = new JObject { ["bnkNam"] = bank.Name, ["swftCde"] = bank.SwiftCode, ["addr"] = branch.Address, ["cntry"] = bank.CountryCode }
				},
				["payeeNkNm"] = payment.Beneficiary.Nickname,
				["chrgMsg"] = ChargeMessage(payment),
				["txnRefNo"] = payment.Reference
			});
		}

		/// <summary>
		/// Records the amount (txnAmt in curr), its equivalent from the account at the negotiated
		/// rate (fxRt, with its reference fxRef) or the bank's, the charges of who pays them, the
		/// reason and a new reference; refuses what is missing or unknown, and an equivalent that
		/// with the charges is above the available balance.
		/// </summary>
		private static Reply Validate(OperationContext context, InternationalPayment payment, string chargeKey, string reasonKey, string remittance, string note)
		{
			var rates = context.State.Bank.ExchangeRates;
			var currency = context["curr"];
			if (!Currencies(context).Contains(currency) || !rates.ContainsKey(payment.From.Currency))
			{
				return Reply.Error("ITR00501", $"Payments abroad in {currency} are not available.");
			}

			if (!decimal.TryParse(context["txnAmt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("ITR00502", "Please enter an amount greater than zero.");
			}

			var charge = context.State.InternationalTransfer.Charges.FirstOrDefault(item => item.Key == chargeKey);
			var reason = context.State.InternationalTransfer.PaymentReasons.FirstOrDefault(item => item.Key == reasonKey);
			if (charge == null || reason == null)
			{
				return Reply.Error("ITR00503", "Please choose who pays the charges and the reason for the payment.");
			}

			var rate = rates[currency] / rates[payment.From.Currency];
			if (!string.IsNullOrEmpty(context["fxRt"]))
			{
				if (!decimal.TryParse(context["fxRt"], NumberStyles.Number, CultureInfo.InvariantCulture, out rate) || rate <= 0 || string.IsNullOrWhiteSpace(context["fxRef"]))
				{
					return Reply.Error("ITR00506", "Please give the rate you negotiated with the bank and its reference.");
				}
			}

			payment.Currency = currency;
			payment.Amount = amount;
			payment.Rate = rate;
			payment.Debit = Math.Round(amount * rate, 2);
			payment.Fee = Math.Round(charge.Fee / rates[payment.From.Currency], 2);
			if (payment.Debit + payment.Fee > payment.From.AvailableBalance)
			{
				return BalanceRefusal(payment);
			}

			payment.Charge = charge;
			payment.Reason = reason.Label;
			payment.Remittance = remittance;
			payment.Note = note;
			payment.Reference = OperationContext.NewReference();
			return null;
		}

		private static Reply Execute(OperationContext context)
		{
			var payment = context.Session.InternationalPayment;
			if (payment?.Reference == null || payment.Reference != context["txnRefNo"])
			{
				return Reply.Error("ITR00505", "This payment is no longer valid. Please start it again.");
			}

			context.Session.InternationalPayment = null;
			return context.CompleteAfterSecondFactor(context.Customer, () => Pay(context, payment));
		}

		/// <summary>
		/// Posts the equivalent and the charges on the account, and saves a new beneficiary when
		/// asked; the balance is checked again, as it may have changed since the validation.
		/// </summary>
		private static Reply Pay(OperationContext context, InternationalPayment payment)
		{
			if (payment.Debit + payment.Fee > payment.From.AvailableBalance)
			{
				return BalanceRefusal(payment);
			}

			var beneficiary = payment.Beneficiary;
			var bank = BankOf(context, beneficiary);
			var from = payment.From;
			var now = DateTime.Now;
			from.Balance -= payment.Debit + payment.Fee;
			from.Transactions.Add(new AccountTransaction { Date = now, Description = $"Payment abroad to {beneficiary.Name}, {bank.Name} ({payment.Currency} {GatewayFormat.Amount(payment.Amount)})", Amount = -payment.Debit, Reference = payment.Reference });
			if (payment.Fee > 0)
			{
				from.Transactions.Add(new AccountTransaction { Date = now, Description = "Charges of a payment abroad", Amount = -payment.Fee, Reference = payment.Reference });
			}

			if (payment.OnceOff && payment.Save)
			{
				var ids = context.State.Customers.SelectMany(customer => customer.Beneficiaries).Select(item => int.TryParse(item.Id?.Substring(3), out var id) ? id : 0);
				beneficiary.Id = "BEN" + (ids.DefaultIfEmpty(1000).Max() + 1);
				context.Customer.Beneficiaries.Add(beneficiary);
			}

			context.RecordActivity("International payment", "Successful", payment.Reference);
			return Reply.Success(null, new JObject
			{
				["txnRefNo"] = payment.Reference,
				["refNo"] = payment.Reference,
				["txnMsg"] = $"{payment.Currency} {GatewayFormat.Amount(payment.Amount)} was sent to {beneficiary.Name} at {bank.Name}, {bank.Branches.First(branch => branch.Code == beneficiary.BranchCode).City}. {from.Currency} {GatewayFormat.Amount(payment.Debit + payment.Fee)} was debited from your {from.Description}."
			});
		}

		/// <summary>
		/// The bank's rate: units of the account's currency (srcCurr) for one unit of the
		/// payment's (desCurr), which the customer may negotiate.
		/// </summary>
		private static Reply NegotiatedRate(OperationContext context)
		{
			var rates = context.State.Bank.ExchangeRates;
			if (!rates.TryGetValue(context["srcCurr"] ?? "", out var source) || !rates.TryGetValue(context["desCurr"] ?? "", out var destination))
			{
				return Reply.Error("ITR00535", "There is no rate between these currencies.");
			}

			return Reply.Success(null, new JObject
			{
				["currentFXRate"] = (destination / source).ToString("0.####", CultureInfo.InvariantCulture),
				["negoRateEditable"] = true
			});
		}

		/// <summary>
		/// The branches of the banks (this one and the others) that match every filter given: the
		/// SWIFT code (swCde), country (cnt), city, bank name or the start of its SWIFT code (bkNm)
		/// and branch name (brnNam), whatever their case.
		/// </summary>
		private static Reply ListBranches(OperationContext context)
		{
			bool Matches(string value, string filter, Func<string, string, bool> test) => string.IsNullOrWhiteSpace(filter) || (value != null && test(value.ToUpperInvariant(), filter.Trim().ToUpperInvariant()));

			var branches = new[] { context.State.Bank }.Concat(context.State.OtherBanks)
				.Where(bank => Matches(bank.SwiftCode, context["swCde"], string.Equals) && Matches(bank.CountryCode, context["cnt"], string.Equals)
					&& (Matches(bank.Name, context["bkNm"], (name, filter) => name.Contains(filter)) || Matches(bank.SwiftCode, context["bkNm"], (code, filter) => code.StartsWith(filter))))
				.SelectMany(bank => bank.Branches.Select(branch => (Bank: bank, Branch: branch)))
				.Where(item => Matches(item.Branch.City, context["city"], string.Equals) && Matches(item.Branch.Name, context["brnNam"], (name, filter) => name.Contains(filter)))
				.OrderBy(item => item.Bank.Name).ThenBy(item => item.Branch.Name)
				.Select(item => new JObject
				{
					["bnkNam"] = item.Bank.Name,
					["bnkCde"] = item.Bank.Code,
					["swftCde"] = item.Bank.SwiftCode,
					["cnt"] = item.Bank.CountryCode,
					["cty"] = item.Branch.City,
					["brnNam"] = item.Branch.Name,
					["brnCde"] = item.Branch.Code,
					["add"] = item.Branch.Address
				});
			return Reply.Success(null, new JObject { ["brnLst"] = new JArray(branches) });
		}

		private static Reply Other(OperationHandler other, OperationContext context)
		{
			return other != null ? other(context) : Reply.Error("BMB0404", "This service is not available at the moment. Please try again later.");
		}

		/// <summary>
		/// The rate (under the name the response gives it) and the account's equivalent, when the
		/// payment is in another currency than the account's.
		/// </summary>
		private static void AddConversion(JObject data, InternationalPayment payment, string rateName)
		{
			if (payment.Currency != payment.From.Currency)
			{
				data[rateName] = payment.Rate.ToString("0.####", CultureInfo.InvariantCulture);
				data["eqAmt"] = GatewayFormat.Money(payment.From.Currency, payment.Debit);
			}
		}

		private static string ChargeMessage(InternationalPayment payment)
		{
			return payment.Fee > 0
				? $"Charges of {payment.From.Currency} {GatewayFormat.Amount(payment.Fee)} are debited from your {payment.From.Description} with the payment."
				: "No charges are debited from your account: the beneficiary pays them.";
		}

		private static Reply BalanceRefusal(InternationalPayment payment)
		{
			var from = payment.From;
			return Reply.Error("ITR00504", $"The amount ({from.Currency} {GatewayFormat.Amount(payment.Debit)}) and its charges ({from.Currency} {GatewayFormat.Amount(payment.Fee)}) are more than the available balance of your {from.Description} ({from.Currency} {GatewayFormat.Amount(from.AvailableBalance)}).");
		}

		/// <summary>
		/// The currencies payments abroad are made in: those the bank has a rate for, its own
		/// aside.
		/// </summary>
		private static IEnumerable<string> Currencies(OperationContext context)
		{
			return context.State.Bank.ExchangeRates.Keys.Where(currency => currency != context.State.Bank.Currency);
		}

		private static JArray Charges(OperationContext context)
		{
			return new JArray(context.State.InternationalTransfer.Charges.Select(Charge));
		}

		private static JObject Charge(InternationalCharge charge)
		{
			return new JObject { ["key"] = charge.Key, ["desc"] = charge.Description };
		}

		private static JArray Reasons(OperationContext context)
		{
			return new JArray(context.State.InternationalTransfer.PaymentReasons.Select(reason => new JObject { ["payRsonKey"] = reason.Key, ["payRsonVal"] = reason.Label }));
		}

		private static Bank BankOf(OperationContext context, Beneficiary beneficiary)
		{
			return context.State.OtherBanks.First(bank => bank.Code == beneficiary.BankCode);
		}

		/// <summary>
		/// Payments abroad are made from current and savings accounts.
		/// </summary>
		private static IEnumerable<BankAccount> Accounts(OperationContext context)
		{
			return context.Customer.Accounts.Where(account => account.Type == "CASA");
		}

		private static JArray SourceAccounts(OperationContext context)
		{
			return new JArray(Accounts(context).Select(account => GatewayFormat.Account(account, context.Customer.FullName)));
		}
	}

	/// <summary>
	/// What payments abroad offer: the countries (by code) whose banks they reach, who pays the
	/// charges (with the fee, in the bank's currency, that the customer then pays), and the
	/// reasons for a payment.
	/// </summary>
	public class InternationalTransferSettings
	{
		public Dictionary<string, string> Countries { get; set; } = new Dictionary<string, string>();
		public List<InternationalCharge> Charges { get; set; } = new List<InternationalCharge>();
		public List<InternationalPaymentReason> PaymentReasons { get; set; } = new List<InternationalPaymentReason>();
	}

	public class InternationalCharge
	{
		public string Key { get; set; }
		public string Description { get; set; }
		public decimal Fee { get; set; }
	}

	public class InternationalPaymentReason
	{
		public string Key { get; set; }
		public string Label { get; set; }
	}

	/// <summary>
	/// A payment abroad under way: its beneficiary (new and unsaved for a once-off one until Save
	/// is done) and account; once validated, the amount in Currency, Rate, the account's Debit
	/// and Fee, and the Reference.
	/// </summary>
	public class InternationalPayment
	{
		public bool OnceOff { get; set; }
		public Beneficiary Beneficiary { get; set; }
		public BankAccount From { get; set; }
		public bool Save { get; set; }
		public string Currency { get; set; }
		public decimal Amount { get; set; }
		public decimal Rate { get; set; }
		public decimal Debit { get; set; }
		public decimal Fee { get; set; }
		public InternationalCharge Charge { get; set; }
		public string Reason { get; set; }
		public string Remittance { get; set; }
		public string Note { get; set; }
		public string Reference { get; set; }
	}
}
