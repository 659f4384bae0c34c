using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// From the More tab's "Manage beneficiaries" amina sees her beneficiaries by kind and
	/// one's details, adds one at another bank (a nickname she already uses refused first) and one
	/// reached by GhIPSS instant payment (empty fields refused first, the name verified), each
	/// after a one-time password, then deletes one.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class BeneficiaryManagementTests
	{
		[Fact]
		public void AminaAddsADomesticAndAGhIPSSBeneficiaryAndDeletesOne()
		{
			// A gateway of its own, so the other tests find amina's beneficiaries as seeded.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Manage beneficiaries");
			Assert.Matches(@"Account at a bank in the country\s+- \[<image: >\]\s+\[Esther Otieno\]\s+\[2089012346\]\s+- \[<image: >\]\s+\[Kamau Hardware\]\s+\[0117788990\]\s+Account at this bank\s+- \[<image: >\]\s+\[Brian\]\s+\[2045678902\]\s+Airtime\s+- \[<image: >\]\s+\[Mum\]", device.Screen());
			device.Tap("Kamau Hardware");
			Assert.Matches(@"Kamau Hardware\s+Account number\s+Equity Bank Kenya\s+0117788990\s+Biller name\s+Kamau Hardware Ltd\s+Branch name\s+Upper Hill", device.Screen());
			device.Tap("Up");
			// Esther is deleted elsewhere: her details cannot be loaded, so the list stays.
			amina.Beneficiaries.RemoveAll(beneficiary => beneficiary.Nickname == "Esther Otieno");
			device.Tap("Esther Otieno");
			Assert.Contains("This beneficiary is no longer saved.", device.Screen());
			device.Tap("OK");
			Assert.Contains("[Add recipient]", device.Screen());

			device.Tap("Add recipient");
			device.Tap("Account at a bank in the country");
			device.Type("Name", "Kamau Hardware");
			device.Tap("Look it up");
			device.Tap("Upper Hill (180)");
			device.Tap("Branch code");
			device.Tap("Upper Hill (180)");
			device.Type("Account number", "0123456789");
			device.Tap("Continue");
			Assert.Contains("You already have a beneficiary called Kamau Hardware. Please choose another nickname.", device.Screen());
			device.Tap("OK");
			device.Type("Name", "Wafula Auto Spares");
			device.Tap("Continue");
			Assert.Matches(@"Wafula Auto Spares\s+Equity Bank Kenya\s+0123456789", device.Screen());
			device.Tap("Save recipient");
			device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \+254712345678: (\d{6})").Last().Groups[1].Value);
			Assert.Contains("The recipient has been saved.", device.Screen());
			device.Tap("Done");
			Assert.Matches(@"\[Kamau Hardware\]\s+\[0117788990\]\s+- \[<image: >\]\s+\[Wafula Auto Spares\]\s+\[0123456789\]", device.Screen());

			device.Tap("Add recipient");
			device.Tap("Instant payment (GhIPSS)");
			device.Tap("Verify");
			Assert.Matches(@"\[Required\]\s+\[›\]\s+\[Bank\]\s+\[Please choose a bank\.\]", device.Screen());
			device.Tap("Bank");
			device.Tap("Kenya Commercial Bank");
			device.Type("Account number", "1100223344");
			device.Tap("Verify");
			Assert.Contains("Name: [Njeri Wambui Mwangi]", device.Screen());
			device.Tap("Continue");
			device.Tap("Save recipient");
			device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \+254712345678: (\d{6})").Last().Groups[1].Value);
			device.Tap("Done");
			Assert.Matches(@"Instant payment \(GhIPSS\)\s+- \[<image: >\]\s+\[Njeri Wambui Mwangi\]\s+\[1100223344\]", device.Screen());
			var saved = amina.Beneficiaries.Single(beneficiary => beneficiary.Type == "RT");
			Assert.Equal(("1100223344", "01"), (saved.Number, saved.BankCode));

			device.Tap("Brian");
			device.Tap("Delete recipient");
			device.Tap("Delete");
			Assert.Contains("The recipient has been deleted.", device.Screen());
			device.Tap("Done");
			Assert.DoesNotContain("[Brian]", device.Screen());
			Assert.DoesNotContain(amina.Beneficiaries, beneficiary => beneficiary.Nickname == "Brian");
		}
	}
}
