// Stand-in for the bank's gateway: the gateway's data formats (money, dates, masked numbers,
// accounts with "typ") written from the state.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer
{
	public static class GatewayFormat
	{
		public const string DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
		public const string DateFormat = "dd/MM/yyyy";

		/// <summary>
		/// {"curr":"KES","amt":"1,234.56"}
		/// </summary>
		public static JObject Money(string currency, decimal amount)
		{
			return new JObject
			{
				["curr"] = currency,
				["amt"] = Amount(amount)
			};
		}

		/// <summary>
		/// 1,234.56
		/// </summary>
		public static string Amount(decimal amount)
		{
			return amount.ToString("#,0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The customer's current and savings accounts that a payment can be made from, with their
		/// available balances.
		/// </summary>
		public static JArray FromAccounts(Customer customer)
		{
			return new JArray(customer.Accounts.Where(account => account.Type == "CASA").Select(account => new JObject
			{
				["actNo"] = account.Number,
				["mkdActNo"] = Mask(account.Number),
				["prdTyp"] = account.Description,
				["curr"] = account.Currency,
				["avlbBal"] = Money(account.Currency, account.AvailableBalance)
			}));
		}

		public static string DateTime(DateTime? value)
		{
			return value?.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
		}

		public static string Date(DateTime? value)
		{
			return value?.ToString(DateFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// All but the last four characters as stars.
		/// </summary>
		public static string Mask(string number)
		{
			if (string.IsNullOrEmpty(number) || number.Length <= 4)
				return number;

			return new string('*', number.Length - 4) + number.Substring(number.Length - 4);
		}

		/// <summary>
		/// An account in the long form the portfolio lists carry (custActs, srcLst).
		/// </summary>
		public static JObject Account(BankAccount account, string holder)
		{
			var json = new JObject
			{
				["typ"] = account.Type,
				["actNo"] = account.Number,
				["mkdActNo"] = Mask(account.Number),
				["desc"] = account.Description,
				["curr"] = account.Currency,
				["actHlds"] = holder
			};

			switch (account.Type)
			{
				case "CASA":
					json["curBal"] = Money(account.Currency, account.Balance);
					json["avblBal"] = Money(account.Currency, account.AvailableBalance);
					json["amtOnHld"] = Money(account.Currency, account.OnHold);
					json["odLmt"] = Money(account.Currency, account.OverdraftLimit);
					json["brnCde"] = account.BranchCode;
					json["brnNam"] = account.BranchName;
					break;

				case "CCD":
					json["crdNo"] = account.CardNumber;
					json["mkdCrdNo"] = Mask(account.CardNumber);
					json["crLmt"] = Money(account.Currency, account.CreditLimit);
					json["avlCrLmt"] = Money(account.Currency, account.CreditLimit - account.Balance);
					json["curBal"] = Money(account.Currency, account.Balance);
					json["cshLmt"] = Money(account.Currency, account.CashLimit);
					json["avlCshLmt"] = Money(account.Currency, Math.Min(account.CashLimit, account.CreditLimit - account.Balance));
					json["minDueAmt"] = Money(account.Currency, account.MinimumDue);
					json["amtOvrDue"] = Money(account.Currency, 0m);
					json["pmtDueDt"] = Date(account.PaymentDueDate);
					break;

				case "TMD":
					json["depNo"] = account.Number;
					json["curBal"] = Money(account.Currency, account.Balance);
					json["prnAmt"] = Money(account.Currency, account.Principal);
					json["intRt"] = account.InterestRate;
					json["tnr"] = account.Tenure;
					json["depDt"] = Date(account.DepositDate);
					json["matDt"] = Date(account.MaturityDate);
					break;

				case "LOAN":
					json["amt"] = Money(account.Currency, account.Balance);
					json["matDt"] = Date(account.MaturityDate);
					json["nickName"] = account.NickName;
					json["loanTopup"] = account.LoanTopup;
					break;
			}

			return json;
		}
	}
}
