// Stand-in for the bank's gateway: a current or savings account's summary (OP0301 detail with its
// activity, OP0401 activity search) and its e-statements (OP0311 list, OP0312 a statement as a PDF
// made from the account's postings of the statement's month), and a payment's notice (OP0313, a PDF
// of the debit that carries the transaction's reference).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class CASAOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0301", Detail);
			gateway.Handle("OP0401", Search);
			gateway.Handle("OP0311", StatementList);
			gateway.Handle("OP0312", StatementPdf);
			gateway.Handle("OP0313", NoticeOfPayment);
		}

		/// <summary>
		/// The account (actNo) in its long form and all its postings, newest first.
		/// </summary>
		private static Reply Detail(OperationContext context)
		{
			var account = FindAccount(context, context["actNo"]);
			if (account == null)
			{
				return NotFound();
			}

			return Reply.Success(null, new JObject
			{
				["actDetls"] = GatewayFormat.Account(account, context.Customer.FullName),
				["actActvLst"] = Activities(account, account.Transactions)
			});
		}

		/// <summary>
		/// The postings that pass every filter sent: txnTyp CR (money in) or DR (money out); frmAmt
		/// and toAmt bound the amount either way; days 30, 60 or 90 counts back from today, and
		/// "currentperiod" keeps frmDt to toDt (MM-dd-yyyy) when they are sent, else everything.
		/// </summary>
		private static Reply Search(OperationContext context)
		{
			var account = FindAccount(context, context["actNo"]);
			if (account == null)
			{
				return NotFound();
			}

			if (!TryAmount(context["frmAmt"], out var fromAmount) || !TryAmount(context["toAmt"], out var toAmount)
				|| !TryDate(context["frmDt"], out var fromDate) || !TryDate(context["toDt"], out var toDate))
			{
				return Reply.Error("ACT00401", "The search could not be read. Please check the filter and try again.");
			}

			if (int.TryParse(context["days"], out var days))
			{
				fromDate = DateTime.Today.AddDays(-days);
				toDate = null;
			}

			var transactions = account.Transactions.Where(transaction =>
				(context["txnTyp"] != "CR" || transaction.Amount > 0)
				&& (context["txnTyp"] != "DR" || transaction.Amount < 0)
				&& (fromAmount == null || Math.Abs(transaction.Amount) >= fromAmount)
				&& (toAmount == null || Math.Abs(transaction.Amount) <= toAmount)
				&& (fromDate == null || transaction.Date.Date >= fromDate.Value.Date)
				&& (toDate == null || transaction.Date.Date <= toDate.Value.Date));
			return Reply.Success(null, new JObject { ["actActvLst"] = Activities(account, transactions) });
		}

		/// <summary>
		/// The account's statements (actNo), newest first, with their dates as yyyy/MM/dd; a current or
		/// savings account's statement is the month of postings up to its date.
		/// </summary>
		private static Reply StatementList(OperationContext context)
		{
			var account = FindAccount(context, context["actNo"]);
			if (account == null || context["accType"] != account.Type)
			{
				return NotFound();
			}

			return Reply.Success(null, new JObject
			{
				["documentInfoList"] = new JArray(account.Statements.Select(statement => statement.Date).OrderByDescending(date => date).Select(date => new JObject
				{
					["documentGeneratedDate"] = date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
					["documentIdentifier"] = StatementId(account, date),
					["documentName"] = StatementName(date)
				}))
			});
		}

		/// <summary>
		/// The statement docId as a PDF in Base64: the month's postings between its opening and
		/// closing balances.
		/// </summary>
		private static Reply StatementPdf(OperationContext context)
		{
			foreach (var account in context.Customer.Accounts)
			{
				foreach (var date in account.Statements.Select(statement => statement.Date).Where(date => StatementId(account, date) == context["docId"]))
				{
					var lines = new List<string> { $"{StatementName(date)} - {account.Description} {account.Number}" };
					var postings = account.Transactions.Where(transaction => transaction.Date.Year == date.Year && transaction.Date.Month == date.Month).OrderBy(transaction => transaction.Date).ToList();
					var closing = account.Balance - account.Transactions.Where(transaction => transaction.Date.Date > date.Date).Sum(transaction => transaction.Amount);
					lines.Add($"Opening balance {account.Currency} {GatewayFormat.Amount(closing - postings.Sum(transaction => transaction.Amount))}");
					lines.AddRange(postings.Select(transaction => $"{GatewayFormat.Date(transaction.Date)} {transaction.Description} {transaction.Reference} {GatewayFormat.Amount(transaction.Amount)}"));
					lines.Add($"Closing balance {account.Currency} {GatewayFormat.Amount(closing)}");
					return Reply.Success(null, new JObject { ["pdfData"] = Convert.ToBase64String(Pdf(lines)) });
				}
			}

			return Reply.Error("ACT00312", "This statement is not available.");
		}

		/// <summary>
		/// The notice of payment for txnRef as a PDF in Base64: the debit of one of the customer's
		/// accounts that carries the reference.
		/// </summary>
		private static Reply NoticeOfPayment(OperationContext context)
		{
			foreach (var account in context.Customer.Accounts)
			{
				var debit = account.Transactions.FirstOrDefault(transaction => transaction.Reference == context["txnRef"] && transaction.Amount < 0);
				if (debit != null)
				{
					var lines = new[]
					{
						$"Notice of payment - {context.Customer.FullName}",
						$"Reference {debit.Reference}",
						$"Date {GatewayFormat.Date(debit.Date)}",
						$"Paid from {account.Description} {account.Number}",
						debit.Description,
						$"Amount {account.Currency} {GatewayFormat.Amount(-debit.Amount)}"
					};
					return Reply.Success(null, new JObject { ["pdfData"] = Convert.ToBase64String(Pdf(lines)) });
				}
			}

			return Reply.Error("ACT00313", "There is no payment with this reference.");
		}

		/// <summary>
		/// ActivityItems with the balance after each posting, worked back from the current balance.
		/// </summary>
		private static JArray Activities(BankAccount account, IEnumerable<AccountTransaction> transactions)
		{
			var shown = new HashSet<AccountTransaction>(transactions);
			var balance = account.Balance;
			var activities = new JArray();
			foreach (var transaction in account.Transactions.OrderByDescending(transaction => transaction.Date))
			{
				if (shown.Contains(transaction))
				{
					activities.Add(new JObject
					{
						["dt"] = GatewayFormat.Date(transaction.Date),
						["refNo"] = transaction.Reference,
						["txnPrt"] = transaction.Description,
						[transaction.Amount < 0 ? "drAmt" : "crAmt"] = GatewayFormat.Money(account.Currency, Math.Abs(transaction.Amount)),
						["bal"] = balance.ToString("0.00", CultureInfo.InvariantCulture)
					});
				}

				balance -= transaction.Amount;
			}

			return activities;
		}

		private static BankAccount FindAccount(OperationContext context, string number)
		{
			return context.Customer.Accounts.FirstOrDefault(account => account.Type == "CASA" && account.Number == number);
		}

		private static Reply NotFound()
		{
			return Reply.Error("ACT00301", "This account is not available.");
		}

		private static string StatementId(BankAccount account, DateTime date)
		{
			return $"ES{account.Number}{date:yyyyMM}";
		}

		private static string StatementName(DateTime date)
		{
			return "Statement " + date.ToString("MMMM yyyy", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Unset or empty is no bound.
		/// </summary>
		private static bool TryAmount(string text, out decimal? amount)
		{
			amount = null;
			if (string.IsNullOrWhiteSpace(text))
			{
				return true;
			}

			var parsed = decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value);
			amount = value;
			return parsed;
		}

		private static bool TryDate(string text, out DateTime? date)
		{
			date = null;
			if (string.IsNullOrWhiteSpace(text))
			{
				return true;
			}

			var parsed = DateTime.TryParseExact(text, "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var value);
			date = value;
			return parsed;
		}

		/// <summary>
		/// A one-page PDF with the lines in Helvetica, one under the other.
		/// </summary>
		private static byte[] Pdf(IEnumerable<string> lines)
		{
			var text = new StringBuilder("BT /F1 10 Tf 50 800 Td 14 TL");
			foreach (var line in lines)
			{
				text.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*");
			}

			text.Append(" ET");
			var objects = new[]
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
				$"<< /Length {Encoding.Latin1.GetByteCount(text.ToString())} >>\nstream\n{text}\nendstream"
			};
			var pdf = new StringBuilder("%PDF-1.4\n");
			var offsets = new List<int>();
			for (var index = 0; index < objects.Length; index++)
			{
				offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
				pdf.Append($"{index + 1} 0 obj\n{objects[index]}\nendobj\n");
			}

			var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
			pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
			offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
			pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			return Encoding.Latin1.GetBytes(pdf.ToString());
		}
	}
}
