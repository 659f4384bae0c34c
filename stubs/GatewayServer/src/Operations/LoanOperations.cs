// Stand-in for the bank's gateway: a loan's detail with its top-up offer (OP0307), the top-up
// worked out for an amount and number of monthly payments, with the employer and the proof of
// income where they are needed (OP0460), and carried out into one of the customer's accounts
// (OP0462). OP0460 and OP0462 name no loan: they act on the loan whose detail the session read
// last. (The gateway's OP0462 also executes credit card applications; only the loan top-up is
// served here.)
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	/// <summary>
	/// What the bank offers to lend on top of a loan. A pre-qualified amount of 0 means the
	/// customer applies for an amount of their own; applying for more than the pre-qualified
	/// amount, or for one's own amount, needs the employer and a proof of income, and is capped
	/// at MaximumAmount. Terms are numbers of monthly payments; InsuranceRate is a percentage of
	/// the amount, NegotiationFee a fixed fee.
	/// </summary>
	public class LoanTopupOffer
	{
		public decimal PreQualifiedAmount { get; set; }
		public decimal MaximumAmount { get; set; }
		public int MinimumTerm { get; set; }
		public int MaximumTerm { get; set; }
		public int DefaultTerm { get; set; }
		public decimal InsuranceRate { get; set; }
		public decimal NegotiationFee { get; set; }
	}

	/// <summary>
	/// A top-up carried out: when, and its calculation (the gateway's LoanTopupCalculationDetail)
	/// with its status.
	/// </summary>
	public class LoanTopupTaken
	{
		public DateTime Date { get; set; }
		public JObject Calculation { get; set; }
	}

	/// <summary>
	/// The session's top-up under way: the loan, then the calculation OP0460 made.
	/// </summary>
	public class PendingLoanTopup
	{
		public BankAccount Loan { get; set; }
		public decimal Amount { get; set; }
		public int Months { get; set; }
		public decimal Installment { get; set; }
		public JObject Calculation { get; set; }
	}

	public static class LoanOperations
	{
		private static readonly string[] ProofOfIncomeTypes = { ".pdf", ".jpg", ".jpeg", ".png" };

		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0307", LoanDetail);
			gateway.Handle("OP0460", LoanTopupValidate);
			gateway.Handle("OP0462", LoanTopupExecute);
		}

		private static Reply LoanDetail(OperationContext context)
		{
			var loan = context.Customer.Accounts.FirstOrDefault(account => account.Type == "LOAN" && account.Number == context["actNo"]);
			if (loan == null)
			{
				return Reply.Error("BMB0307", "The loan account was not found.");
			}

			var start = loan.StartDate ?? DateTime.Today;
			var nextInstallment = new DateTime(DateTime.Today.Year, DateTime.Today.Month, Math.Min(start.Day, 28));
			if (nextInstallment < DateTime.Today)
			{
				nextInstallment = nextInstallment.AddMonths(1);
			}

			var zero = GatewayFormat.Money(loan.Currency, 0m);
			var payload = new JObject
			{
				["actDetls"] = GatewayFormat.Account(loan, context.Customer.FullName),
				["sanLnAmt"] = GatewayFormat.Money(loan.Currency, loan.Principal),
				["dsbsdLnAmt"] = GatewayFormat.Money(loan.Currency, loan.Principal),
				["priBal"] = GatewayFormat.Money(loan.Currency, loan.Balance),
				["outStLnAmt"] = GatewayFormat.Money(loan.Currency, loan.Balance),
				["penltyAmt"] = zero,
				["advAmt"] = zero.DeepClone(),
				["serChrFee"] = zero.DeepClone(),
				["instArrs"] = zero.DeepClone(),
				["nxtInstDueAmt"] = GatewayFormat.Money(loan.Currency, loan.Installment),
				["startDt"] = GatewayFormat.Date(start),
				["endDt"] = GatewayFormat.Date(loan.MaturityDate),
				["intRates"] = $"{loan.InterestRate}% a year",
				["priPayFreq"] = "Monthly",
				["intPayFreq"] = "Monthly",
				["lastDisDt"] = GatewayFormat.Date(loan.LatestTopup?.Date ?? start),
				["nxtInstDueDt"] = GatewayFormat.Date(nextInstallment),
				["firstInstDt"] = GatewayFormat.Date(start.AddMonths(1))
			};

			var offer = loan.LoanTopup ? loan.TopupOffer : null;
			context.Session.LoanTopup = offer == null ? null : new PendingLoanTopup { Loan = loan };
			if (offer != null)
			{
				payload["offerDtls"] = new JObject
				{
					["preQualifiedAmt"] = offer.PreQualifiedAmount > 0 ? GatewayFormat.Money(loan.Currency, offer.PreQualifiedAmount) : null,
					["minTerm"] = offer.MinimumTerm.ToString(CultureInfo.InvariantCulture),
					["maxTerm"] = offer.MaximumTerm.ToString(CultureInfo.InvariantCulture),
					["noOfPmts"] = offer.DefaultTerm.ToString(CultureInfo.InvariantCulture),
					["custInitd"] = offer.PreQualifiedAmount <= 0,
					["dispMsg"] = $"Top up your loan at {loan.InterestRate}% a year, repaid over {offer.MinimumTerm} to {offer.MaximumTerm} months.",
					["acctList"] = new JArray(DestinationAccounts(context, loan).Select(account => GatewayFormat.Account(account, context.Customer.FullName)))
				};
			}
			if (loan.LatestTopup != null)
			{
				payload["viewLoanDtls"] = loan.LatestTopup.Calculation.DeepClone();
			}

			return Reply.Success(null, payload);
		}

		/// <summary>
		/// Works out the top-up of the loan whose detail was read: the new loan is what is owed
		/// plus the amount, repaid in equal monthly instalments at the loan's rate.
		/// </summary>
		private static Reply LoanTopupValidate(OperationContext context)
		{
			var pending = context.Session.LoanTopup;
			var loan = pending?.Loan;
			var offer = loan?.LoanTopup == true ? loan.TopupOffer : null;
			if (offer == null)
			{
				return Reply.Error("BMB0460", "There is no loan top-up offer to work out. Please open the loan again.");
			}

			if (context["curr"] != loan.Currency || !decimal.TryParse(context["amt"], NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
			{
				return Reply.Error("BMB0461", $"Please enter the amount you would like to borrow in {loan.Currency}.");
			}

			if (!int.TryParse(context["noOfPmts"], NumberStyles.Integer, CultureInfo.InvariantCulture, out var months) || months < offer.MinimumTerm || months > offer.MaximumTerm)
			{
				return Reply.Error("BMB0462", $"The number of monthly payments must be between {offer.MinimumTerm} and {offer.MaximumTerm}.");
			}

			var withProofOfIncome = context["isMrPreQ"] == "Y" || offer.PreQualifiedAmount <= 0;
			if (!withProofOfIncome && amount > offer.PreQualifiedAmount)
			{
				return Reply.Error("BMB0463", $"You can top up by at most {Amount(loan.Currency, offer.PreQualifiedAmount)} without a proof of income.");
			}

			if (withProofOfIncome)
			{
				if (amount > offer.MaximumAmount)
				{
					return Reply.Error("BMB0463", $"You can top up by at most {Amount(loan.Currency, offer.MaximumAmount)}.");
				}

				if (string.IsNullOrWhiteSpace(context["employerNm"]))
				{
					return Reply.Error("BMB0464", "Please tell us who your employer is.");
				}

				var document = ProofOfIncome(context);
				if (document == null)
				{
					return Reply.Error("BMB0465", "Please attach your proof of income: a PDF, JPEG or PNG file.");
				}

				context.Gateway.Print($"Proof of income for loan {loan.Number}: {context["fileName"]} ({document.Length} bytes, {context["fileContentType"]}), employer {context["employerNm"]} {context["employerID"]}".TrimEnd());
			}

			// Equal monthly instalments: P r / (1 - (1 + r)^-n), r the monthly rate.
			var newLoan = loan.Balance + amount;
			var rate = double.Parse(loan.InterestRate, CultureInfo.InvariantCulture);
			var installment = Math.Round((decimal)Installment((double)newLoan, rate / 1200, months), 2);
			var totalInterest = installment * months - newLoan;
			var insurance = Math.Round(amount * offer.InsuranceRate / 100, 2);
			var costOfCredit = totalInterest + insurance + offer.NegotiationFee;

			pending.Amount = amount;
			pending.Months = months;
			pending.Installment = installment;
			pending.Calculation = new JObject
			{
				["currBal"] = GatewayFormat.Money(loan.Currency, loan.Balance),
				["newLnAmt"] = GatewayFormat.Money(loan.Currency, newLoan),
				["newLnInstAmt"] = GatewayFormat.Money(loan.Currency, installment),
				["ttlInt"] = GatewayFormat.Money(loan.Currency, totalInterest),
				["ttlCostOfCre"] = GatewayFormat.Money(loan.Currency, costOfCredit),
				["insuranceFee"] = GatewayFormat.Money(loan.Currency, insurance),
				["negotiationFee"] = GatewayFormat.Money(loan.Currency, offer.NegotiationFee),
				["noOfPmts"] = months.ToString(CultureInfo.InvariantCulture),
				["intRate"] = loan.InterestRate,
				["intRtHlpTxt"] = "fixed",
				["employerNm"] = context["employerNm"],
				["apr"] = AnnualPercentageRate((double)newLoan - (double)(insurance + offer.NegotiationFee), (double)installment, months).ToString("0.00", CultureInfo.InvariantCulture),
				["amt"] = GatewayFormat.Money(loan.Currency, amount)
			};
			return Reply.Success(null, pending.Calculation.DeepClone());
		}

		/// <summary>
		/// Pays the worked-out top-up into one of the customer's accounts in the loan's currency;
		/// the loan then owes that much more, over the new number of payments.
		/// </summary>
		private static Reply LoanTopupExecute(OperationContext context)
		{
			var pending = context.Session.LoanTopup;
			if (pending?.Calculation == null || !pending.Loan.LoanTopup)
			{
				return Reply.Error("BMB0466", "There is no loan top-up to carry out. Please work it out first.");
			}

			var loan = pending.Loan;
			var destination = DestinationAccounts(context, loan).FirstOrDefault(account => account.Number == context["destAcct"]);
			if (destination == null)
			{
				return Reply.Error("BMB0467", $"Please choose one of your {loan.Currency} accounts to pay the top-up into.");
			}

			var reference = OperationContext.NewReference();
			destination.Balance += pending.Amount;
			destination.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Loan top-up {loan.Number}", Amount = pending.Amount, Reference = reference });
			loan.Balance += pending.Amount;
			loan.Principal += pending.Amount;
			loan.Installment = pending.Installment;
			loan.MaturityDate = DateTime.Today.AddMonths(pending.Months);
			loan.Transactions.Add(new AccountTransaction { Date = DateTime.Now, Description = $"Top-up paid into {destination.Number}", Amount = pending.Amount, Reference = reference });
			// One top-up per offer: the loan shows this one from now on.
			loan.LoanTopup = false;
			pending.Calculation["applnStatus"] = "Disbursed";
			loan.LatestTopup = new LoanTopupTaken { Date = DateTime.Today, Calculation = pending.Calculation };
			context.Session.LoanTopup = null;
			context.RecordActivity("Loan top-up", "Successful", reference);

			return Reply.Success(null, new JObject
			{
				["applnRefNo"] = reference,
				["txnMsg"] = $"{Amount(loan.Currency, pending.Amount)} was paid into {destination.Description} {GatewayFormat.Mask(destination.Number)}. Reference {reference}."
			});
		}

		private static System.Collections.Generic.IEnumerable<BankAccount> DestinationAccounts(OperationContext context, BankAccount loan)
		{
			return context.Customer.Accounts.Where(account => account.Type == "CASA" && account.Currency == loan.Currency);
		}

		/// <summary>
		/// The uploaded proof of income (the app sends it as escaped base64 in the fileData part),
		/// or null when there is none, its type is not accepted or its size is not the one given.
		/// </summary>
		private static byte[] ProofOfIncome(OperationContext context)
		{
			var fileName = context["fileName"] ?? "";
			if (context.Files == null || !context.Files.TryGetValue("fileData", out var part) || !ProofOfIncomeTypes.Any(type => fileName.EndsWith(type, StringComparison.OrdinalIgnoreCase)))
			{
				return null;
			}

			try
			{
				var document = Convert.FromBase64String(Uri.UnescapeDataString(Encoding.UTF8.GetString(part)));
				return document.Length > 0 && document.Length.ToString(CultureInfo.InvariantCulture) == context["fileSize"] ? document : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		private static double Installment(double principal, double monthlyRate, int months)
		{
			return monthlyRate == 0 ? principal / months : principal * monthlyRate / (1 - Math.Pow(1 + monthlyRate, -months));
		}

		/// <summary>
		/// The yearly rate, in percent, at which the instalments repay what the customer receives
		/// once the fees are taken: found by halving the interval of the monthly rate.
		/// </summary>
		private static double AnnualPercentageRate(double received, double installment, int months)
		{
			double low = 0, high = 1;
			for (var step = 0; step < 60; step++)
			{
				var middle = (low + high) / 2;
				if (installment * (1 - Math.Pow(1 + middle, -months)) / middle > received)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			return low * 1200;
		}

		private static string Amount(string currency, decimal amount)
		{
			return $"{currency} {amount.ToString("#,0.00", CultureInfo.InvariantCulture)}";
		}
	}
}
