// Stand-in for the bank's gateway: a term deposit's detail (OP0302): its principal, interest rate
// and tenure, what it pays at maturity and what then happens to it.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GatewayServer.Operations
{
	public static class TermDepositOperations
	{
		public static void Register(BankGateway gateway)
		{
			gateway.Handle("OP0302", TermDepositDetail);
		}

		/// <summary>
		/// The deposit earns simple interest at its yearly rate from the deposit date to the
		/// maturity date, on a 365-day year.
		/// </summary>
		private static Reply TermDepositDetail(OperationContext context)
		{
			var deposit = context.Customer.Accounts.FirstOrDefault(account => account.Type == "TMD" && account.Number == context["actNo"]);
			if (deposit?.DepositDate == null || deposit.MaturityDate == null)
			{
				return Reply.Error("BMB0302", "The term deposit was not found.");
			}

			var start = deposit.DepositDate.Value;
			var end = deposit.MaturityDate.Value;
			var months = (end.Year - start.Year) * 12 + end.Month - start.Month - (end.Day < start.Day ? 1 : 0);
			var days = (end - start.AddMonths(months)).Days;
			var interest = deposit.Principal * decimal.Parse(deposit.InterestRate, CultureInfo.InvariantCulture) / 100 * (end - start).Days / 365;

			var details = GatewayFormat.Account(deposit, context.Customer.FullName);
			details["priAmt"] = GatewayFormat.Money(deposit.Currency, deposit.Principal);
			details["matAmt"] = GatewayFormat.Money(deposit.Currency, Math.Round(deposit.Principal + interest, 2));
			details["tenure"] = new JObject { ["year"] = (months / 12).ToString(CultureInfo.InvariantCulture), ["mnth"] = (months % 12).ToString(CultureInfo.InvariantCulture), ["days"] = days.ToString(CultureInfo.InvariantCulture) };
			details["matInstr"] = new JObject { ["pri"] = deposit.MaturityPrincipal, ["intrst"] = deposit.MaturityInterest };
			return Reply.Success(null, new JObject { ["tdDetls"] = details });
		}
	}
}
