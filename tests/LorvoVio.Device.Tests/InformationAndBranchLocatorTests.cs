using System;
using System.IO;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// The bank's information pages and the branch/ATM locator, from the pre-login menu.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class InformationAndBranchLocatorTests
	{
		private readonly GatewayFixture _fixture;

		public InformationAndBranchLocatorTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		/// <summary>
		/// About us shows the bank's text and contact us calls the tapped number. The locator
		/// lists the branches and ATMs near the phone (in Mombasa: none of Nairobi's), the
		/// branches alone, and a pin's detail with the address and opening hours; a phone that
		/// refuses its location gets the page's alert and an empty list.
		/// </summary>
		[Fact]
		public void TheMenusInformationPagesAndTheLocatorShowTheBanksContentAndPlacesNearThePhone()
		{
			using var device = _fixture.Launch();
			device.Tap("Get started");
			device.Tap("Menu");
			device.Tap("About us");
			Assert.Contains("regulated by the Central Bank of Kenya", device.Screen());

			device.Tap("Menu");
			device.Tap("Contact us");
			device.Tap("+254 20 000 0000");
			Assert.Equal("tel:+254200000000", File.ReadAllText(Path.Combine(device.DataFolder, "opened", "links")).Trim());

			try
			{
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_LOCATION", "-4.05,39.67");
				device.Tap("Menu");
				device.Tap("Find a branch or ATM");
				var mombasa = device.Screen();
				Assert.Contains("[Mombasa Nkrumah Road]", mombasa);
				Assert.Contains("[Nyali Centre ATM]", mombasa);
				Assert.DoesNotContain("Nairobi", mombasa);

				device.Tap("Branches");
				Assert.DoesNotContain("[Nyali Centre ATM]", device.Screen());
				device.Tap("pin Mombasa Nkrumah Road");
				var detail = device.Screen();
				Assert.Contains("--- popup (BottomSheet) ---", detail);
				Assert.Contains("Nkrumah Road, Mombasa", detail);
				Assert.Contains("Monday - Friday: 08:30 - 16:00", detail);

				device.Back();
				device.Tap("Up");
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_LOCATION", "denied");
				device.Tap("Menu");
				device.Tap("Find a branch or ATM");
				var denied = device.Screen();
				Assert.Contains("--- dialog: Location is off ---", denied);
				Assert.Contains("Nothing to show.", denied);
			}
			finally
			{
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_LOCATION", null);
			}
		}
	}
}
