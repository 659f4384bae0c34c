// Stand-in for the bank's gateway: one app session (cookie BMBSESSION), from the handshake until
// it ends or stays idle too long.
using System;
using System.Collections.Generic;

namespace GatewayServer
{
	public class Session
	{
		public string Id { get; set; }

		/// <summary>
		/// The 16-character key derived from the device id sent at the handshake.
		/// </summary>
		public string Key { get; set; }

		public string DeviceId { get; set; }
		public DateTime LastSeen { get; set; }

		/// <summary>
		/// The signed-in customer, or null before login and after logout.
		/// </summary>
		public Customer Customer { get; set; }
		public DateTime LoginTime { get; set; }

		/// <summary>
		/// A customer whose password was right and who still owes the second factor.
		/// </summary>
		public Customer PendingCustomer { get; set; }

		/// <summary>
		/// The registration, password reset or username retrieval under way, before login.
		/// </summary>
		public Operations.PendingUserAuthorization UserAuthorization { get; set; }

		/// <summary>
		/// The loan top-up under way, from the loan's detail until it is carried out.
		/// </summary>
		public Operations.PendingLoanTopup LoanTopup { get; set; }

		/// <summary>
		/// The QR code the customer scanned and is paying, from its validation to the payment.
		/// </summary>
		public Operations.QRPayee QrPayee { get; set; }

		public List<SessionActivity> Activities { get; } = new List<SessionActivity>();

		/// <summary>
		/// Operations held until their one-time password comes back, by txnRefNo.
		/// </summary>
		public Dictionary<string, OneTimePasswordChallenge> Challenges { get; } = new Dictionary<string, OneTimePasswordChallenge>();

		/// <summary>
		/// The txnRefNo of the latest challenge, for a confirmation sent without one.
		/// </summary>
		public string LatestChallenge { get; set; }

		/// <summary>
		/// Transfers between the customer's own accounts that passed validation, by txnRefNo.
		/// </summary>
		public Dictionary<string, Operations.ValidatedTransfer> Transfers { get; } = new Dictionary<string, Operations.ValidatedTransfer>();

		/// <summary>
		/// The credit card chosen to pay, and the card payments that passed validation by txnRefNo.
		/// </summary>
		public Operations.CardPayment CardPayee { get; set; }
		public Dictionary<string, Operations.CardPayment> CardPayments { get; } = new Dictionary<string, Operations.CardPayment>();

		/// <summary>
		/// The debit card and action (FREEZE, REPLACE, LIMITS) that the latest card initialise
		/// started, which the execute that follows applies to.
		/// </summary>
		public string DebitCardId { get; set; }
		public string DebitCardAction { get; set; }

		/// <summary>
		/// The payment abroad under way, from the choice of its beneficiary (or the start of a
		/// once-off one) to its execute.
		/// </summary>
		public Operations.InternationalPayment InternationalPayment { get; set; }

		/// <summary>
		/// The saved biller that OP0601 chose, and the bill payments that passed validation, by
		/// txnRefNo.
		/// </summary>
		public Beneficiary BillPayee { get; set; }
		public Dictionary<string, Operations.ValidatedBillPayment> BillPayments { get; } = new Dictionary<string, Operations.ValidatedBillPayment>();

		/// <summary>
		/// The saved airtime number that OP0601 chose, and the airtime purchases that passed
		/// validation, by txnRefNo.
		/// </summary>
		public Beneficiary AirtimeBeneficiary { get; set; }
		public Dictionary<string, Operations.ValidatedAirtimePurchase> AirtimePurchases { get; } = new Dictionary<string, Operations.ValidatedAirtimePurchase>();

		/// <summary>
		/// The domestic transfer under way, from the choice of its beneficiary (or the start of a
		/// once-off one) to its execute.
		/// </summary>
		public Operations.DomesticTransfer DomesticTransfer { get; set; }

		/// <summary>
		/// The PesaLink registration under way, and the sends that passed validation by txnRefNo.
		/// </summary>
		public Operations.PendingPesalinkRegistration PesalinkRegistration { get; set; }
		public Dictionary<string, Operations.ValidatedPesalinkSend> PesalinkSends { get; } = new Dictionary<string, Operations.ValidatedPesalinkSend>();

		/// <summary>
		/// The beneficiary being added in beneficiary management, from its kind to its save.
		/// </summary>
		public Operations.PendingBeneficiary NewBeneficiary { get; set; }
	}

	public class SessionActivity
	{
		public string Type { get; set; }
		public DateTime Time { get; set; }
		public string Status { get; set; }
		public string Reference { get; set; }
	}

	/// <summary>
	/// A code sent by SMS and the work that runs once it comes back right.
	/// </summary>
	public class OneTimePasswordChallenge
	{
		public string TransactionReference { get; set; }
		public string Code { get; set; }

		/// <summary>
		/// The customer the code is sent to.
		/// </summary>
		public Customer Customer { get; set; }
		public Func<Reply> Complete { get; set; }
	}
}
