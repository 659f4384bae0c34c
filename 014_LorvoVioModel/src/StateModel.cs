/*
 * Static hub that holds app-wide services and session state and bridges gateway client events to
 * the model layer. Initialise must run first: it stores the container and logger, creates the
 * Application, loads environment and country settings, starts StateGatewayClient, subscribes to
 * its events and registers the portfolio response handler. StartSession creates the Menu that the
 * portfolio handler later replaces. Gateway notifications, one-time-password requests and
 * session-timeout interaction signals are re-raised as the model's own events, so UI code only
 * subscribes here.
 */
using LorvoVio.Model.Customisation;
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.IoC;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.Xamarin.Platform;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Menu;
using Xamarin.Library.Analytics.AppDynamics;


namespace LorvoVio.Model
{
	public static class StateModel
	{
		public static IDependencyInjectionContainer DependencyInjectionContainer { get; private set; }
		public static ILogger Logger { get; private set; }
		public static Application Application { get; private set; }
		public static AccountHolderAuthentication Authentication { get; private set; }
		public static AccountHolder AccountHolder { get; set; }
		public static Menu.Menu Menu { get; private set; }
		public static CountryCustomisation CountryCustomisation { get; private set; }

		/// <summary>
		/// Raised with a General EventArgsNotification for each gateway notification; the sender is
		/// always null.
		/// </summary>
		public static event EventHandler<EventArgs> Event;

		/// <summary>
		/// Raised for one-time-password requests; handlers are expected to fill the argument's
		/// Result.
		/// </summary>
		public static event EventHandlerAsync<EventArgs> EventAsync;

		/// <summary>
		/// Fires when the user cancels a transaction due to session timeout
		/// </summary>
		public static event EventHandlerAsync<EventArgs> EventStopInteractionCheck;

		/// <summary>
		/// Fires when the user has committed to making a transaction despite the session timeout warning
		/// </summary>
		public static event EventHandlerAsync<EventArgs> EventStartInteractionCheck;

		/// <summary>
		/// Order matters: Logger and Application exist before anything that uses them, and
		/// CountryCustomisation is loaded before the gateway client because it supplies the bank
		/// SWIFT code.
		/// </summary>
		public static void Initialise(IDependencyInjectionContainer dependencyInjectionContainer, ILogger logger, IAppDynamics appDynamics)
		{
			DependencyInjectionContainer = dependencyInjectionContainer;
			Logger = logger;

			Application = new Application();

			if (Application.IsInitialExecution)
			{
				Application.PerformInitialExecutionProcessing();
			}

		    ApplicationSettings.CreateAndStoreSecureStorageKey().GetAwaiter();

			/*
			 * Gateway client
			 */
			EnvironmentConfigurations environmentSettings = EnvironmentConfigurations.Load();
			var mappedLanguageIdentifier = AssemblyResources.GetMappedLanguageIdentifier(Application.GetLanguageIdentifier());
		    var deviceInfo = dependencyInjectionContainer.Resolve<IDeviceInfo>();
            CountryCustomisation = AssemblyResources.GetObjectFromResourcePath<CountryCustomisation>("LorvoVio.Model.Internals.CountryCustomisation.json");
			// Starts the gateway client with the bank code, application identifier, gateway and
			// geolocation environments, mapped language and the device proxy settings.
			StateGatewayClient.Initialize(CountryCustomisation.BankSwiftCode, dependencyInjectionContainer, Application.Identifier, environmentSettings.GatewayEnvironment, environmentSettings.GeoLocationEnvironment, mappedLanguageIdentifier, appDynamics, deviceInfo.ProxyHost, deviceInfo.ProxyPort);

		    StateGatewayClient.Event += OnGatewayEvent;
		    StateGatewayClient.EventAsync += OnGatewayEventAsync;

		    StateGatewayClient.EventStartInteractionCheck += MonitorUserInteractionStart;
		    StateGatewayClient.EventStopInteractionCheck += MonitorUserInteractionStop;

            // Portfolio responses are routed to ResponseHandlerAccountHolderPortfolio, which
            // updates the menu and account holder.
            StateGatewayClient.AddResponseHandler(GatewayClientResponseType.AccountHolderPortfolio, ResponseHandlerAccountHolderPortfolio);

			/*
			 * Login user
			 */
			Authentication = new AccountHolderAuthentication();
            // No account holder is set until a login assigns one; the portfolio handler skips role
            // updates while this is null.
            AccountHolder = null;

            /*
             * Expected customer culture depending on language and assign culture on launch
             */
            Application.InitializeCulture();

            /*
             * Set gateway session timeout
             */
            StateGatewayClient.SetGatewaySessionTimeout();
		}

        /// <summary>
        /// Creates a fresh menu; this must happen before a portfolio response with a menu list
        /// arrives, since the handler calls Menu.ReplaceMenu.
        /// </summary>
        public static void StartSession()
        {
            Menu = new Menu.Menu();
        }

		/// <summary>
		/// Only EventArgsGatewayNotification is forwarded; other event argument types are ignored.
		/// </summary>
		private static void OnGatewayEvent(object sender, EventArgs arguments)
		{
			if (arguments is EventArgsGatewayNotification gatewayArguments)
			{
				Event?.Invoke(null, new EventArgsNotification(NotificationType.General, gatewayArguments.Message));
			}
		}

		/// <summary>
		/// Wraps the gateway's request in the model's own argument type with a translated category,
		/// awaits the model handlers, then copies their Result back onto the gateway arguments so
		/// the gateway can continue with the verification response or exception.
		/// </summary>
		private static async Task OnGatewayEventAsync(EventArgs arguments)
		{
			if (arguments is Obsato.DotNetStandard.RestOfAfrica.GatewayClient.EventArgsOneTimePassword oneTimePasswordArguments)
			{
                var applicationOneTimePasswordArguments = new EventArgsOneTimePassword(MapGatewayFlowCategoryToModelFlowCategory(oneTimePasswordArguments.Category), oneTimePasswordArguments.Response);

                await (EventAsync?.Invoke(applicationOneTimePasswordArguments));

                oneTimePasswordArguments.OneTimePasswordVerificationResponse = applicationOneTimePasswordArguments.Result.Response;
                oneTimePasswordArguments.OneTimePasswordVerificationException = applicationOneTimePasswordArguments.Result.Exception;

                return;
            }
        }

		/// <summary>
		/// Replaces the menu only when the response carries a menu list, and refreshes user type
		/// and role only for a logged-in account holder.
		/// </summary>
		private static void ResponseHandlerAccountHolderPortfolio(object response)
		{
		    var portfolioResponse = response as GatewayClientResponse<AccountHolderResponse>;

		    if (portfolioResponse.Content.MenuLst != null)
		    {
		        Menu.ReplaceMenu(portfolioResponse.Content.MenuLst);
		    }

		    if (AccountHolder != null)
		    {
		        AccountHolder.PopulateFromResponse(portfolioResponse.Content.UserTyp, portfolioResponse.Content.UserRole);
		    }
		}

		private static async Task MonitorUserInteractionStop(EventArgs eventArgs)
		{
			// Fires when the user cancels a transaction due to session timeout
			await (EventStopInteractionCheck?.Invoke(null) ?? Task.CompletedTask);
		}

		private static async Task MonitorUserInteractionStart(EventArgs eventArgs)
		{
			// Fires when the user has committed to making a transaction despite the session timeout warning
			await (EventStartInteractionCheck?.Invoke(null) ?? Task.CompletedTask);
		}

        /// <summary>
        /// Maps each gateway category to the model category of the same name; any other value falls
        /// back to AddBeneficiaryOrFinancialTransaction.
        /// </summary>
        private static EventArgsOneTimePassword.FlowCategory MapGatewayFlowCategoryToModelFlowCategory(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.EventArgsOneTimePassword.FlowCategory flowCategory)
        {
            EventArgsOneTimePassword.FlowCategory one_time_password_flow_category = EventArgsOneTimePassword.FlowCategory.AddBeneficiaryOrFinancialTransaction;

            switch (flowCategory)
            {
                case Obsato.DotNetStandard.RestOfAfrica.GatewayClient.EventArgsOneTimePassword.FlowCategory.AddBeneficiaryOrFinancialTransaction:
                    one_time_password_flow_category = EventArgsOneTimePassword.FlowCategory.AddBeneficiaryOrFinancialTransaction;
                    break;
                case Obsato.DotNetStandard.RestOfAfrica.GatewayClient.EventArgsOneTimePassword.FlowCategory.Register:
                    one_time_password_flow_category = EventArgsOneTimePassword.FlowCategory.Register;
                    break;
                case Obsato.DotNetStandard.RestOfAfrica.GatewayClient.EventArgsOneTimePassword.FlowCategory.SetPassword:
                    one_time_password_flow_category = EventArgsOneTimePassword.FlowCategory.SetPassword;
                    break;
            }

            return one_time_password_flow_category;
        }
    }
}
