/*
 * Checks that the app's start, done once by the shared AppFixture, leaves the MvvmCross container
 * able to resolve what screens and commands need. It also checks that a gateway reply carrying a
 * notice code reaches view-model subscribers as an information alert. Neither test sets anything
 * up for itself beyond one gateway handler. Both read static state (Mvx.IoCProvider,
 * StateModel.Application, StateViewModel) exactly as the fixture's start left it.
 */
using System.Threading.Tasks;
using GatewayServer;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ProcessingActivity;
using LorvoVio.ViewModel.Customisation;
using MvvmCross;
using Newtonsoft.Json.Linq;
using Obsato.Xamarin.Platform;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	/// <summary>
	/// xUnit shares the collection fixture across the collection and runs its classes one after
	/// another, which these tests need because they touch static state.
	/// </summary>
	[Collection(AppCollection.Name)]
	public class AppStartTests
	{
		private readonly AppFixture _app;

		public AppStartTests(AppFixture app)
		{
			_app = app;
		}

		[Fact]
		public void StartRegistersWhatTheScreensAndCommandsResolve()
		{
			Assert.False(Mvx.IoCProvider.Resolve<DeviceCustomisation>().AllowScreenshots);
			// CanResolve only shows that a registration exists; it does not build the service.
			Assert.True(Mvx.IoCProvider.CanResolve<IAlert>());
			Assert.True(Mvx.IoCProvider.CanResolve<IActivityIndicator>());
			Assert.True(Mvx.IoCProvider.CanResolve<IActivityProcessing>());
			Assert.True(Mvx.IoCProvider.CanResolve<IExceptionHandler>());
			// Same means the container hands out the very object StateViewModel.Analytics holds.
			Assert.Same(StateViewModel.Analytics, Mvx.IoCProvider.Resolve<IHandleAnalytics>());
		}

		/// <summary>
		/// The bank answers the handshake with a notice code (00001): the model raises it as a
		/// notification, and StateViewModel hands it to the app as an alert.
		/// </summary>
		[Fact]
		public async Task ABankNoticeReachesTheAppAsAnInformationAlert()
		{
			// The reply has an empty Data object and needs no login, so the session can be
			// established from a cold start.
			_app.Gateway.Handle("OP0001", context => new Reply { Code = "00001", Message = "Our systems will be down for maintenance tonight.", Data = new JObject() }, requiresLogin: false);
			InfoNotificationEventArgs received = null;
			// A named local function lets the finally block remove exactly the delegate that was
			// added, so later tests in the collection do not keep writing into this test's
			// variable.
			void OnNotification(object sender, InfoNotificationEventArgs e) => received = e;
			StateViewModel.ViewModelInfoNotification += OnNotification;
			try
			{
				await StateModel.Application.EstablishGatewaySessionAsync();
			}
			finally
			{
				StateViewModel.ViewModelInfoNotification -= OnNotification;
			}

			Assert.True(StateModel.Application.GatewaySessionEstablished);
			// The null-conditional makes a missing notification fail this assertion rather than
			// throw, so the next line only runs once one arrived.
			Assert.Equal(InfoNotificationType.InfoDisplayAlert, received?.InfoNotificationType);
			Assert.Equal("Our systems will be down for maintenance tonight.", received.Message);
		}
	}
}
