/*
 * Keeps process-wide state for the gateway client in static members and wires up its services.
 * Initialize must run first: it stores the bank code, container and analytics object, registers
 * both environments, builds a RequestManager over a certificate-pinned HTTP client, and registers
 * each service interface with the container. SetGatewaySessionTimeout and SetLanguageIdentifier
 * resolve objects from that container, so calling either before Initialize fails on a null
 * DependencyContainer. Other code in the assembly reports back through the Raise methods, which
 * forward to the public events, and through CallResponseHandlers, which dispatches a response to
 * the handler registered for its type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Library.Analytics.AppDynamics;
using Obsato.DotNetStandard.IoC;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.Xamarin.Platform;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public static class StateGatewayClient
    {
        public static string BankSwiftCode { get; set; }

        /// <summary>
        /// Set only by Initialize. Every container lookup in this class goes through it.
        /// </summary>
        public static IDependencyInjectionContainer DependencyContainer { get; private set; }
        /// <summary>
        /// Stored by InitializeGateway. This class never reads it itself.
        /// </summary>
        internal static string DeviceIdentifier { get; private set; }

        internal static IAppDynamics Analytics { get; private set; }

        /// <summary>
        /// Stays null until SetGatewaySessionTimeout resolves it from the container.
        /// </summary>
        internal static ISessionManager SessionManager { get; private set; }

        /// <summary>
        /// Maps each response type to at most one handler.
        /// </summary>
        static readonly Dictionary<GatewayClientResponseType, Action<object>> ResponseHandlers = new Dictionary<GatewayClientResponseType, Action<object>>();

        /// <summary>
        /// API call met.
        /// </summary>
        public static event EventHandler<EventArgs> Event;

        /// <summary>
        /// API call met.
        /// </summary>
        public static event EventHandlerAsync<EventArgs> EventAsync;

        /// <summary>
        /// Interaction is not to be checked.
        /// </summary>
        public static event EventHandlerAsync<EventArgs> EventStopInteractionCheck;

        /// <summary>
        /// Interaction is to be checked.
        /// </summary>
        public static event EventHandlerAsync<EventArgs> EventStartInteractionCheck;

        /// <summary>
        /// Initialized the the library for use.
        /// </summary>
        /// <param name="bankSwiftCode">SWIFT code of the bank</param>
        /// <param name="dependencyContainer">IoC container</param>
        /// <param name="deviceIdentifier">string that identifies the device uniquely</param>
        /// <param name="gatewayEnvironment">URL and certificate pinning keys</param>
        /// <param name="geolocationEnvironment">geolocation URL and certificate pinning keys</param>
        /// <param name="languageIdentifier">Kiswahili(sw), English(en), French(fr)</param>
        /// <param name="appDynamics">AppDynamics asdk initialisation class</param>
        public static void Initialize(string bankSwiftCode, IDependencyInjectionContainer dependencyContainer, string deviceIdentifier, GatewayEnvironment gatewayEnvironment, GeoLocationEnvironment geolocationEnvironment, string languageIdentifier, IAppDynamics appDynamics, string proxyHost, string proxyPort)
        {
            // The container must be stored before InitializeGateway runs, because that step
            // registers everything into it.
            BankSwiftCode = bankSwiftCode;
            DependencyContainer = dependencyContainer;
            Analytics = appDynamics;
            InitializeGateway(deviceIdentifier, gatewayEnvironment, geolocationEnvironment, languageIdentifier, proxyHost, proxyPort);
        }

        public static void SetGatewaySessionTimeout()
        {
            // Each call adds another subscription to the resolved manager's expiry event. If the
            // container returns the same manager every time, two calls make each expiry start two
            // session extensions.
            SessionManager = DependencyContainer.Resolve<ISessionManager>();
            SessionManager.GatewaySessionDuration = 270000;
            SessionManager.EventOnGatewaySessionExpired += HandleSessionExpired;
        }

        /// <summary>
        /// Sets the application langauge idenitifer. E.g. sw, en, fr.
        /// </summary>
        /// <param name="languageIdentifier">Langauge Idendifier.</param>
        public static void SetLanguageIdentifier(string languageIdentifier)
        {
            // Changes the language on the RequestManager registered by InitializeServerClient, so
            // requests that manager builds afterwards use the new value.
            DependencyContainer.Resolve<RequestManager>().LanguageIdentifier = languageIdentifier;
        }

        /// <summary>
        /// Called when the server command issues a specific command to be executed e.g. SessionExpired.
        /// </summary>
        public static void AddResponseHandler(GatewayClientResponseType responseId, Action<object> responseHandler)
        {
            // The indexer assignment replaces any earlier handler for responseId instead of
            // throwing on a duplicate key, as Add would.
            ResponseHandlers[responseId] = responseHandler;
        }

        internal static void RaiseEvent(EventArgs notification)
        {
            // Raised with a null sender. Nothing happens when there are no subscribers.
            Event?.Invoke(null, notification);
        }

        internal static async Task RaiseEventAsync(EventArgs arguments)
        {
            // With no subscribers, the null-conditional call yields null and the completed task is
            // awaited instead. With several subscribers, invoking the multicast delegate returns
            // only the last handler's task, so only that task is awaited.
            await (EventAsync?.Invoke(arguments) ?? Task.CompletedTask);
        }

        internal static async Task RaiseEventStopMonitoringUserInteraction()
        {
            // Follows the same pattern as RaiseEventAsync, but passes null as the argument.
            await (EventStopInteractionCheck?.Invoke(null) ?? Task.CompletedTask);
        }

        internal static async Task RaiseEventStartMonitoringUserInteraction()
        {
            await (EventStartInteractionCheck?.Invoke(null) ?? Task.CompletedTask);
        }

        internal static void CallResponseHandlers<T>(GatewayClientResponse<T> response)
        {
            // A response whose type has no registered handler is ignored. The handler receives the
            // whole GatewayClientResponse<T> as an object, so it must cast it back using the
            // matching T.
            if (ResponseHandlers.TryGetValue(response.GatewayClientResponseType, out var responseHandler))
            {
                responseHandler.Invoke(response);
            }
        }

        private static void InitializeGateway(string deviceIdentifier, GatewayEnvironment gatewayEnvironment, GeoLocationEnvironment geoLocationEnvironment, string languageIdentifier, string proxyHost, string proxyPort)
        {
            DeviceIdentifier = deviceIdentifier;

            // The environments are registered as factories that return the instances passed in,
            // which may be null.
            DependencyContainer.LazyConstructAndRegisterSingleton(() => gatewayEnvironment);
            DependencyContainer.LazyConstructAndRegisterSingleton(() => geoLocationEnvironment);
            InitializeServerClient(languageIdentifier, gatewayEnvironment, geoLocationEnvironment, proxyHost, proxyPort);
            // Maps each service interface to its implementing class in the container.
            // GatewayClientInformation is registered under its own class rather than under an
            // interface.
            DependencyContainer.LazyConstructAndRegisterSingleton<ILogon, Logon>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IOneTimePassword, OneTimePassword>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IInternationalTransfer, InternationalTransfer>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IRealTimeGrossSettlementTransfer, RealTimeGrossSettlementTransfer>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransferDomesticOnObsato, TransferDomesticOnObsato>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransferDomesticNotOnObsato, TransferDomesticNotOnObsato>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransferOnceOff, TransferOnceOff>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IInterAccountTransfer, InterAccountTransfer>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IPayment, Payment>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IBank, Bank>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IMenu, Menu>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IPointsOfInterest, PointsOfInterest>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IBeneficiaryManagement, BeneficiaryManagement>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IUserAuthorization, UserAuthorization>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IAccount, Account>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransactionHistory, TransactionHistory>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IInquiry, Inquiry>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IEstatementService, EstatementService>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransactionAuthorisationService, TransactionAuthorisationService>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IOtpManagementService, OtpManagementService>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IProxyPay, ProxyPay>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IResetUserSession, ResetUserSession>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IMerchantManagement, MerchantManagement>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IQRCodeGeneration, QRCodeGeneration>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IAtmQRWithdrawal, AtmQRWithdrawals>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IVisaPay, VisaPay>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IPesalink, Pesalink>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IGhiPSS, GhiPSS>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IQRCodePayment, QRCodePayment>();
            DependencyContainer.LazyConstructAndRegisterSingleton<GatewayClientInformation, GatewayClientInformation>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IPurposeAccount, PurposeAccount>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IContactDetails, ContactDetails>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IDebitCardManagementService, DebitCardManagementService>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ITransactionLimitManagement, TransactionLimitManagement>();
            DependencyContainer.LazyConstructAndRegisterSingleton<ICreditCardApplication, CreditCardApplication>();
            DependencyContainer.LazyConstructAndRegisterSingleton<IOpenApplications, OpenApplications>();
        }

        private static void InitializeServerClient(string languageIdentifier, GatewayEnvironment gatewayEnvironment, GeoLocationEnvironment geoLocationEnvironment, string proxyHost, string proxyPort)
        {
            // Both environments are needed because their keys and server names are pinned
            // together. If either one is null, no HTTP client or RequestManager is built or
            // registered.
            if (gatewayEnvironment != null && geoLocationEnvironment != null)
            {
                // The pinning list holds the gateway keys followed by the geolocation keys. The
                // server names are the two environments' CommonName values, in the same order.
                var publicKeys = new List<string>();
                publicKeys.AddRange(gatewayEnvironment.PublicKeyStrings);
                publicKeys.AddRange(geoLocationEnvironment.PublicKeyStrings);
                var serverNames = new List<string> { gatewayEnvironment.CommonName, geoLocationEnvironment.CommonName };
                var certificatePinning = new CertificatePinning();
                certificatePinning.Initialize(publicKeys, serverNames);

                // The pinning object and the proxy settings go into a single HTTP client.
                // HttpClientService wraps that client, and RequestManager uses it together with
                // the starting language.
                var httpClient = new ObsatoHttpClient(certificatePinning, proxyHost, proxyPort);

                var httpClientService = new HttpClientService(httpClient);
                var manager = new RequestManager(httpClientService, languageIdentifier);

                // The lambda captures this particular manager, so the registration returns this
                // same instance. SetLanguageIdentifier later changes its language in place.
                DependencyContainer.LazyConstructAndRegisterSingleton(() => manager);
            }
        }

        /// <summary>
        /// Handles the session manager's expiry event. It starts ExtendSession on the thread pool
        /// and returns at once without awaiting it, so the code raising the event is not held up.
        /// Any exception from the extension stays inside that task.
        /// </summary>
        private static void HandleSessionExpired(object sender, EventArgs e)
        {
            var resetSessionTask = Task.Run(async () =>
                                            { await DependencyContainer.Resolve<IResetUserSession>().ExtendSession(); });
        }
    }
}
