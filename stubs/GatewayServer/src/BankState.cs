// Stand-in for the bank's gateway: the bank's state it answers from, loaded from seed.json and
// changed in memory by the operations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayServer
{
	/// <summary>
	/// Everything the bank knows. Operations read and change it under the gateway's lock.
	/// </summary>
	public class BankState
	{
		public Bank Bank { get; set; }

		/// <summary>
		/// Requests from an app older than this are answered with frcUp.
		/// </summary>
		public string MinimumAppVersion { get; set; }

		public string TermsAndConditions { get; set; }

		/// <summary>
		/// The menus in the gateway's own names (menuLst of the login response).
		/// </summary>
		public JObject Menus { get; set; }

		/// <summary>
		/// The terms a customer accepts to register as a merchant, and the merchants' categories.
		/// </summary>
		public string MerchantTermsAndConditions { get; set; }
		public List<Operations.MerchantCategory> MerchantCategories { get; set; } = new List<Operations.MerchantCategory>();

		public List<Customer> Customers { get; set; } = new List<Customer>();

		/// <summary>
		/// The bank's branches and ATMs.
		/// </summary>
		public List<PointOfInterest> PointsOfInterest { get; set; } = new List<PointOfInterest>();

		/// <summary>
		/// The reasons offered for freezing (FREEZE) and for stopping and replacing (REPLACE) a
		/// debit card.
		/// </summary>
		public Dictionary<string, List<CardReason>> DebitCardReasons { get; set; } = new Dictionary<string, List<CardReason>>();

		/// <summary>
		/// The questions a new registration answers (OP0119), numbered from 1.
		/// </summary>
		public List<string> SecurityQuestions { get; set; } = new List<string>();

		/// <summary>
		/// The employers the bank knows (OP0461).
		/// </summary>
		public List<Employer> Employers { get; set; } = new List<Employer>();

		/// <summary>
		/// The other banks, here and abroad, that transfers reach, with their branches.
		/// </summary>
		public List<Bank> OtherBanks { get; set; } = new List<Bank>();

		/// <summary>
		/// What payments abroad offer (Operations/InternationalTransferOperations).
		/// </summary>
		public Operations.InternationalTransferSettings InternationalTransfer { get; set; } = new Operations.InternationalTransferSettings();

		/// <summary>
		/// The billers the bank pays, in their categories (Operations/BillPaymentOperations).
		/// </summary>
		public List<Operations.BillerCategory> BillerCategories { get; set; } = new List<Operations.BillerCategory>();
		public List<Operations.Biller> Billers { get; set; } = new List<Operations.Biller>();

		/// <summary>
		/// The mobile networks whose airtime the bank sells (Operations/AirtimeOperations).
		/// </summary>
		public List<Operations.AirtimeOperator> AirtimeOperators { get; set; } = new List<Operations.AirtimeOperator>();

		/// <summary>
		/// PesaLink's member banks and directory (Operations/PesalinkOperations).
		/// </summary>
		public Operations.PesalinkState Pesalink { get; set; } = new Operations.PesalinkState();

		/// <summary>
		/// A customer not yet registered for mobile banking has no username, and is never found.
		/// </summary>
		public Customer FindCustomer(string username)
		{
			return username == null ? null : Customers.FirstOrDefault(customer => string.Equals(customer.Username, username, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The merchant whose cashier logs in with the username, or null.
		/// </summary>
		public Operations.Merchant MerchantOfCashier(string username)
		{
			return Customers.Select(customer => customer.Merchant).FirstOrDefault(merchant => merchant != null
				&& merchant.Cashiers.Any(cashier => string.Equals(cashier.Username, username, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>
		/// Reads the seed.json built into this assembly.
		/// </summary>
		public static BankState LoadSeed()
		{
			using (var stream = typeof(BankState).Assembly.GetManifestResourceStream("GatewayServer.seed.json"))
			using (var reader = new StreamReader(stream))
			{
				return JsonConvert.DeserializeObject<BankState>(reader.ReadToEnd());
			}
		}
	}

	public class Bank
	{
		public string Name { get; set; }

		/// <summary>
		/// The bank's code in its country's clearing (bnkCde).
		/// </summary>
		public string Code { get; set; }
		public string SwiftCode { get; set; }
		public string CountryCode { get; set; }
		public string Currency { get; set; }

		/// <summary>
		/// The bank's own branches (OP9901).
		/// </summary>
		public List<Branch> Branches { get; set; } = new List<Branch>();

		/// <summary>
		/// Units of the bank's currency for one unit of each currency it transfers between.
		/// </summary>
		public Dictionary<string, decimal> ExchangeRates { get; set; } = new Dictionary<string, decimal>();

		/// <summary>
		/// The fee, in the bank's currency, of a transfer of each transaction type (such as DAC);
		/// a type not listed is free.
		/// </summary>
		public Dictionary<string, decimal> TransferFees { get; set; } = new Dictionary<string, decimal>();

		/// <summary>
		/// The countries whose dialling codes a customer's mobile number may have.
		/// </summary>
		public List<Country> Countries { get; set; } = new List<Country>();

		/// <summary>
		/// The names behind accounts at another bank, by account number, as the instant-payment
		/// switch (GhIPSS) answers for them.
		/// </summary>
		public Dictionary<string, string> AccountHolders { get; set; } = new Dictionary<string, string>();

		/// <summary>
		/// Each new customer's limits, and the ranges they may be set within.
		/// </summary>
		public List<Operations.TransactionLimit> TransactionLimits { get; set; } = new List<Operations.TransactionLimit>();
	}

	/// <summary>
	/// Code is the dialling code without "+", e.g. 254.
	/// </summary>
	public class Country
	{
		public string Code { get; set; }
		public string Name { get; set; }
	}

	public class Branch
	{
		public string Code { get; set; }
		public string Name { get; set; }
		public string City { get; set; }
		public string Address { get; set; }
	}

	public class Employer
	{
		public string Id { get; set; }
		public string Name { get; set; }
	}

	/// <summary>
	/// What the bank asks after the password.
	/// </summary>
	public enum SecondFactor
	{
		None,
		OneTimePassword,
		SecurityQuestion,
		TermsAndConditions
	}

	public class Customer
	{
		public string Username { get; set; }
		public string Password { get; set; }
		public string Name { get; set; }
		public string FullName { get; set; }
		public string Mobile { get; set; }

		/// <summary>
		/// Null when none is registered; one-time passwords go there when OtpByEmail is set.
		/// </summary>
		public string Email { get; set; }
		public bool OtpByEmail { get; set; }
		public SecondFactor SecondFactor { get; set; }
		public string SecurityQuestion { get; set; }
		public string SecurityAnswer { get; set; }
		public bool TermsAccepted { get; set; }

		/// <summary>
		/// What identifies the holder when registering or recovering a login: the gateway's ID
		/// type (I national ID, P passport), the ID's number and the date of birth (yyyy-MM-dd).
		/// </summary>
		public string IdType { get; set; }
		public string IdNumber { get; set; }
		public string DateOfBirth { get; set; }

		/// <summary>
		/// Where the holder lives, as the bank's identity details (KYC) hold it.
		/// </summary>
		public string Address { get; set; }

		/// <summary>
		/// R retail, B business, M merchant; the role (AUS, MAN, MER) applies to business users.
		/// </summary>
		public string UserType { get; set; }
		public string UserRole { get; set; }

		public bool FingerprintRegistered { get; set; }

		/// <summary>
		/// The secret of the phone registered for biometric sign-in.
		/// </summary>
		public string DeviceSecret { get; set; }
		public DateTime? LastLogin { get; set; }
		public DateTime? LastFailedLogin { get; set; }
		public List<BankAccount> Accounts { get; set; } = new List<BankAccount>();

		/// <summary>
		/// Payments from the customer's accounts that other users made, for the customer to
		/// approve or reject (Operations/TransactionAuthorisationOperations).
		/// </summary>
		public List<Operations.PendingTransaction> PendingTransactions { get; set; } = new List<Operations.PendingTransaction>();

		/// <summary>
		/// The merchant the customer registered, or null (Operations/MerchantManagementOperations).
		/// </summary>
		public Operations.Merchant Merchant { get; set; }

		/// <summary>
		/// The customer's debit cards, each on one of the accounts.
		/// </summary>
		public List<DebitCard> DebitCards { get; set; } = new List<DebitCard>();

		/// <summary>
		/// Empty until first read, when the bank's are copied (Operations/TransactionLimitOperations).
		/// </summary>
		public List<Operations.TransactionLimit> TransactionLimits { get; set; } = new List<Operations.TransactionLimit>();

		/// <summary>
		/// The recipients the customer saved, of every kind, each listed in its payment group.
		/// </summary>
		public List<Beneficiary> Beneficiaries { get; set; } = new List<Beneficiary>();

		/// <summary>
		/// The customer's savings goals (Operations/PurposeAccountOperations).
		/// </summary>
		public List<Operations.SavingsGoal> Goals { get; set; } = new List<Operations.SavingsGoal>();
	}

	/// <summary>
	/// A debit card on an account. Status is the gateway's: active, inactive (frozen, or new and
	/// not yet activated) or cancelled (stopped); ReasonCode is why it was frozen or stopped.
	/// </summary>
	public class DebitCard
	{
		public string Id { get; set; }
		public string Number { get; set; }
		public string Account { get; set; }
		public string Holder { get; set; }
		public string Expiry { get; set; }
		public string Status { get; set; }
		public string StatusName { get; set; }
		public string ReasonCode { get; set; }
		public string Pin { get; set; }
		public List<CardLimit> Limits { get; set; } = new List<CardLimit>();
	}

	/// <summary>
	/// A daily limit of a debit card by its gateway id (DC_LIMIT_SWIPE, DC_LIMIT_ATM_OBSATO, …):
	/// an amount in the account's currency, or a count for DC_LIMIT_TAP_DAILY_COUNT.
	/// </summary>
	public class CardLimit
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public long Current { get; set; }
		public long Minimum { get; set; }
		public long Maximum { get; set; }
	}

	/// <summary>
	/// A reason the bank offers for a card action (code and text).
	/// </summary>
	public class CardReason
	{
		public string Code { get; set; }
		public string Description { get; set; }
	}

	/// <summary>
	/// A saved beneficiary (payId Id). Type is the gateway's transaction type of its kind: IAC an
	/// account at this bank, DAC an account at a bank in the country (this one included), INTL an
	/// account abroad, BCD a credit card of this bank, BP a biller (its id Biller), PA a mobile
	/// number for airtime on the network Biller, and so on; Number is the account, card or mobile
	/// number, or a biller's reference; the bank and branch are by code.
	/// Address, City and Country are where a beneficiary abroad lives.
	/// </summary>
	public class Beneficiary
	{
		public string Id { get; set; }
		public string Type { get; set; }
		public string Nickname { get; set; }
		public string Name { get; set; }
		public string Number { get; set; }
		public string BankCode { get; set; }
		public string BranchCode { get; set; }
		public string Address { get; set; }
		public string City { get; set; }
		public string Country { get; set; }
		public string Biller { get; set; }
	}

	/// <summary>
	/// One account of a customer. Type is the gateway's typ: CASA, CCD, TMD or LOAN. Balance is
	/// the current balance; for a card or loan it is the amount owed.
	/// </summary>
	public class BankAccount
	{
		public string Type { get; set; }
		public string Number { get; set; }
		public string Description { get; set; }
		public string Currency { get; set; }
		public decimal Balance { get; set; }
		public decimal OnHold { get; set; }
		public decimal OverdraftLimit { get; set; }
		public string BranchCode { get; set; }
		public string BranchName { get; set; }

		// Cards
		public string CardNumber { get; set; }
		public decimal CreditLimit { get; set; }
		public decimal CashLimit { get; set; }
		public decimal MinimumDue { get; set; }
		public DateTime? PaymentDueDate { get; set; }

		/// <summary>
		/// The credit limit the bank offers the card, up to which it may be raised; null when none
		/// (Operations/CreditCardOperations, as are the cards, points and billed statements).
		/// </summary>
		public decimal? LimitIncreaseOffer { get; set; }
		public List<Operations.CreditCard> Cards { get; set; } = new List<Operations.CreditCard>();
		public Operations.CreditCardRewardPoints RewardPoints { get; set; }
		public List<Operations.CreditCardStatement> Statements { get; set; } = new List<Operations.CreditCardStatement>();

		// Term deposits and loans
		public decimal Principal { get; set; }
		public string InterestRate { get; set; }
		public string Tenure { get; set; }
		public DateTime? DepositDate { get; set; }
		public DateTime? MaturityDate { get; set; }
		public string NickName { get; set; }
		public bool LoanTopup { get; set; }

		// Term deposits: what happens at maturity to the principal and to the interest
		public string MaturityPrincipal { get; set; }
		public string MaturityInterest { get; set; }

		// Loans (Operations/LoanOperations): Principal is the amount lent, Balance what is owed
		public DateTime? StartDate { get; set; }
		public decimal Installment { get; set; }
		public Operations.LoanTopupOffer TopupOffer { get; set; }
		public Operations.LoanTopupTaken LatestTopup { get; set; }

		/// <summary>
		/// The customer's QR code for paying from this account, once generated (OP03001).
		/// </summary>
		public string QrCode { get; set; }

		public decimal AvailableBalance => Balance - OnHold + OverdraftLimit;

		public List<AccountTransaction> Transactions { get; set; } = new List<AccountTransaction>();
	}

	/// <summary>
	/// A posting on an account: a negative amount is a debit.
	/// </summary>
	public class AccountTransaction
	{
		public DateTime Date { get; set; }
		public string Description { get; set; }
		public decimal Amount { get; set; }
		public string Reference { get; set; }

		/// <summary>
		/// For a debit whose credit is not at this bank: its type in the payment history
		/// (Operations/TransactionHistoryOperations.Types) and who was paid.
		/// </summary>
		public string Type { get; set; }
		public string Beneficiary { get; set; }
	}

	/// <summary>
	/// A branch or an ATM (Type BRANCH or ATM) where it stands, in degrees; opening hours by
	/// days, such as "Monday - Friday": "08:30 - 16:00".
	/// </summary>
	public class PointOfInterest
	{
		public int Id { get; set; }
		public string Type { get; set; }
		public string Name { get; set; }
		public string Address { get; set; }
		public string Phone { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public List<string> Services { get; set; } = new List<string>();
		public Dictionary<string, string> OpeningHours { get; set; } = new Dictionary<string, string>();
	}
}
