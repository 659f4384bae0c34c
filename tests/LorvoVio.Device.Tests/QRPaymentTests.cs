/*
 * Runs one session on a gateway of its own in which the phone's camera returns a PNG that this
 * test writes, so each scan reads whichever QR code was last written. Amina scans a non-merchant
 * code and then kamau's, pays him, creates her own account QR code and logs out. Kamau then logs
 * in on the same phone and scans her code to take a payment, confirmed by the one-time password
 * texted to her. Balances and payments are checked against the gateway's state.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using GatewayServer.Operations;
using SkiaSharp;
using Xunit;
using ZXing;
using ZXing.Common;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina pays kamau by scanning his QR code (the camera's photo) and opens the
	/// receipt; she creates her own QR code, keeps it on the phone and finds it again, and kamau's
	/// home tab scans it to take a payment from her account.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class QRPaymentTests
	{
		[Fact]
		public void AminaPaysKamauByHisQRCodeAndHeTakesAPaymentByHers()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var state = fixture.Gateway.State;
			var current = state.FindCustomer("amina").Accounts.Single(account => account.Number == "2034567890");
			var kamau = state.FindCustomer("kamau").Merchant;
			// A unique file in the temp folder, so the photo cannot clash with another run's.
			var photo = Path.Combine(Path.GetTempPath(), "lorvovio-qr-" + Guid.NewGuid().ToString("N") + ".png");
			// Points the app's camera at that file; cleared in finally so later launches are
			// unaffected even if an assertion fails.
			Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CAMERA_FILE", photo);
			try
			{
				// An ordinary web address, which the scan refuses as not a merchant's code.
				WriteQRCode(photo, "https://example.com/menu");
				using var device = fixture.Launch();
				device.Tap("Get started");
				device.Type("Username", "amina");
				device.Type("Password", "Amina#2024");
				device.Tap("Log in");
				device.Tap("No");
				device.Tap("Scan to pay");
				Assert.Contains("This is not a merchant's QR code. Scan the code the merchant shows you.", device.Screen());
				device.Tap("OK");

				// The payload the gateway itself builds for kamau, so the scan resolves to his
				// trading name.
				WriteQRCode(photo, MerchantManagementOperations.QrPayload(state, kamau));
				device.Tap("Scan the QR code");
				Assert.Matches(@"Kamau Fresh Grocers\s+Amount: \[\][^$]+Current Account \*+7890", device.Screen());
				device.Tap("Pay");
				Assert.Contains("[Please enter an amount.]", device.Screen());
				device.Type("Amount", "500");
				device.Tap("Pay");
				// The reference of the payment the gateway recorded, which the success and receipt
				// screens must show.
				var reference = kamau.Payments.Last().Reference;
				Assert.Matches(@"Payment successful[^$]+" + reference, device.Screen());
				device.Tap("Done");
				Assert.Matches(@"KF\s+Kamau Fresh Grocers\s+KES 500\.00[^$]+Paid by\s+Amina Wanjiru Odhiambo\s+Current Account \*+7890\s+Transaction ID\s+" + reference, device.Screen());
				// 150,340.50 less 500 leaves 149,840.50, recorded as a QRP debit to the merchant.
				Assert.Equal((150340.50m - 500m, "QRP", "Kamau Fresh Grocers"), (current.AvailableBalance, current.Transactions.Last().Type, current.Transactions.Last().Beneficiary));
				device.Back();

				device.Tap("More");
				device.Tap("Pay with QR code");
				device.Tap("Current Account");
				device.Tap("Get started");
				device.Type("Nickname", "Market");
				device.Tap("Generate QR code");
				// A nickname alone is not enough; the city is required.
				Assert.Contains("[Enter the city you live in]", device.Screen());
				device.Type("City", "Nairobi");
				device.Tap("Use offline");
				device.Tap("Generate QR code");
				Assert.Matches(@"QR code created\s+Your QR code\s+<image: StreamImageSource>[^$]+Market", device.Screen());
				device.Tap("Done");
				// The current account has moved under Your QR codes, while the savings account is
				// still offered for a new code.
				Assert.Matches(@"Your QR codes\s+- \[Current Account\][^$]+Create a QR code for\s+- \[Savings Account\]", device.Screen());
				device.Tap("Current Account");
				device.Tap("Market");
				Assert.Matches(@"Your QR code\s+<image: StreamImageSource>[^$]+Market", device.Screen());
				device.Tap("Done");
				device.Back();
				device.Tap("Log out");
				device.Tap("Close");

				// The camera now returns amina's account code, read from her account in the
				// gateway's state.
				WriteQRCode(photo, current.QrCode);
				device.Type("Username", "kamau");
				device.Type("Password", "Kamau#2024");
				device.Tap("Log in");
				Assert.Contains("tabs: [Home]* [More] [Settings]", device.Screen());
				device.Tap("qr_scanning");
				device.Type("Amount", "750");
				device.Tap("Receive payment");
				// The code goes to amina's mobile number because the money leaves her account; the
				// last such line is taken.
				device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \+254712345678: (\d{6})").Last().Groups[1].Value);
				Assert.Contains("The payment has been received.", device.Screen());
				// 149,840.50 less 750 gives 149,090.50, and kamau's latest payment names her as
				// the payer.
				Assert.Equal((149090.50m, "Amina Wanjiru Odhiambo", 750m), (current.AvailableBalance, kamau.Payments.Last().PayerName, kamau.Payments.Last().Amount));
				device.Tap("Done");
				Assert.Contains("Scan to receive payment", device.Screen());
			}
			finally
			{
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CAMERA_FILE", null);
				File.Delete(photo);
			}
		}

		/// <summary>
		/// A PNG photo of the QR code of the text, as the camera takes it.
		/// </summary>
		private static void WriteQRCode(string path, string text)
		{
			// ZXing renders the text as a 300 by 300 QR code in raw 32-bit pixels. These are
			// copied straight into a Skia bitmap of the same size and BGRA layout, then encoded as
			// PNG and written to the path.
			var pixels = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions { Width = 300, Height = 300 } }.Write(text);
			using var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul));
			// A raw byte copy, so it relies on the pixel array and the bitmap having the same size
			// and byte order.
			Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
			using var png = bitmap.Encode(SKEncodedImageFormat.Png, 100);
			File.WriteAllBytes(path, png.ToArray());
		}
	}
}
