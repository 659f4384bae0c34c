using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Brian tops up his loan from its summary, first over the pre-qualified amount
	/// (refused by the app), then applying for more with his employer and payslip, into his
	/// current account; amina's term deposit shows its terms.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class LoanAndTermDepositTests
	{
		[Fact]
		public void BrianTopsUpHisLoanWithHisPayslipAndAminasDepositShowsItsTerms()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var payslip = Path.Combine(Path.GetTempPath(), $"payslip-{Guid.NewGuid():N}.pdf");
			File.WriteAllText(payslip, "%PDF-1.4 May payslip");
			Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_PICK_FILE", payslip);
			try
			{
				using (var device = fixture.Launch())
				{
					LogIn(device, fixture, "brian", "Brian#2024");
					device.Tap("Personal Loan");
					var summary = device.Screen();
					Assert.Matches(@"Outstanding loan\s+Ksh\s+412,500\.00", summary);
					Assert.Matches(@"You qualify for a loan top-up of Ksh150,000\.00\.\s+\[Learn more\]", summary);
					Assert.Matches(@"Next installment amount\s+Ksh20,216\.37", summary);
					device.Tap("Details");
					Assert.Matches(@"Start date\s+01/04/2024\s+End date\s+31/03/2027\s+Interest rate\s+13\.00% a year", device.Screen());
					device.Tap("Overview");

					device.Tap("Learn more");
					device.Type("Amount", "180000");
					device.Tap("Calculate repayment");
					Assert.Contains("[The amount is more than you qualify for.]", device.Screen());
					Assert.DoesNotContain("OP0460", fixture.Gateway.Output.ToString());

					device.Tap("I want to apply for more");
					device.Tap("Employer");
					device.Type("Employer name", "Safari");
					device.Enter();
					device.Tap("Safaricom PLC");
					device.Tap("Choose your payslip");
					device.Tap("Upload a document");
					// The slider is named by the number of payments it shows.
					device.Type("24", "36");
					device.Type("Amount", "200000");
					device.Tap("Calculate repayment");
					Assert.Matches(@"New monthly instalment\s+Ksh20,637\.55", device.Screen());
					Assert.Contains("Proof of income for loan 6012345678: payslip-", fixture.Gateway.Output.ToString());

					device.Tap("Show details");
					device.Tap("Continue");
					Assert.Contains("[Please choose the account to pay the loan into.]", device.Screen());
					device.Tap("Account");
					device.Tap("Current Account");
					device.Tap("Continue");
					Assert.Contains("[Confirm top-up] (disabled)", device.Screen());
					device.Tap("I accept these loan terms and the terms and conditions");
					device.Tap("Confirm top-up");
					Assert.Matches(@"KES 200,000\.00 was paid into Current Account \*+8902\.", device.Screen());
					device.Tap("Done");
				}

				using (var device = fixture.Launch())
				{
					LogIn(device, fixture, "brian", "Brian#2024");
					Assert.Matches(@"\[264,210\.75\][^L]+Loans\s+- \[Personal Loan\][^-]+\[612,500\.00\]", device.Screen());
					device.Tap("Personal Loan");
					// The top-up taken is shown instead of the offer.
					device.Tap("Details#2");
					Assert.Matches(@"Disbursed\s+Loan top-up request\s+Requested amount\s+Ksh\s+200,000\.00", device.Screen());
				}

				using (var device = fixture.Launch())
				{
					LogIn(device, fixture, "amina", "Amina#2024");
					device.Tap("Fixed Deposit 12 Months");
					Assert.Matches(@"Principal amount\s+Ksh\s+250,000\.00\s+Maturity amount\s+Ksh\s+273,750\.00\s+Deposit details\s+Deposit date\s+15/01/2025\s+Maturity date\s+15/01/2026\s+Interest rate\s+9\.50%\s+Tenure\s+1 Year", device.Screen());
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_PICK_FILE", null);
				File.Delete(payslip);
			}
		}

		/// <summary>
		/// Logs in, with the SMS code when the bank asks for one, and declines biometric login.
		/// </summary>
		private static void LogIn(AndroidDevice device, GatewayFixture fixture, string username, string password)
		{
			device.Tap("Get started");
			device.Type("Username", username);
			device.Type("Password", password);
			device.Tap("Log in");
			if (device.Screen().Contains("(OneTimePasswordPage)"))
			{
				device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			}
			device.Tap("No");
		}
	}
}
