using Obsato.Xamarin.Forms.View.Controls.Converters;
using LorvoVio.Presentation.Converters;
using LorvoVio.View.Controls.Styles;
using LorvoVio.View.Converters;
using LorvoVio.View.Views.Accounts;
using LorvoVio.ViewModel;
using LorvoVio.ViewModel.Customisation;
using Obsato.Xamarin.Forms.View.Controls.ValueConverters;
using AppDynamics.Agent;
using Newtonsoft.Json;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;

namespace LorvoVio
{
    /// <summary>
    /// Main app class
    /// </summary>
    public partial class App : Application
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
		public App()
        {
            //Init Xaml
            InitializeComponent();

            //Init app dynamics
            InitializeAppDynamicsAgent();

            // The event is static, so this subscription lasts as long as the app instance;
            // notifications raised before this line are never shown.
            StateViewModel.ViewModelInfoNotification += OnViewModelInfoNotification;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Triggered when the application starts
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
        }

        /// <summary>
        /// Triggered when the application goes into sleep
        /// </summary>
        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        /// <summary>
        /// Triggered when the application resumes
        /// </summary>
        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Fires when a ViewModel info notifications
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewModelInfoNotification(object sender, InfoNotificationEventArgs e)
        {
            // Other notification types are ignored here.
            if (e.InfoNotificationType == InfoNotificationType.InfoDisplayAlert)
            {
                // Notifications may be raised off the UI thread, and DisplayAlert has to run on
                // the main thread, so the call is marshalled there.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Needs MainPage to be set when the callback runs. The returned task is not
                    // awaited, so the handler does not wait for the alert to close.
                    Application.Current.MainPage.DisplayAlert("Information", e.Message, "Ok");
                });
            }
        }

        /// <summary>
        /// Initializes the app dynamics agent using the applications analyticsIdentifier JSON
        /// </summary>
        private static void InitializeAppDynamicsAgent()
        {
            //Get analytics identifiers from resources  
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LorvoVio.View.Resources.AppDynamicsAgentdentifiers.json");
            string analyticsIdentifiersStr = string.Empty;

            // Disposing the reader also closes the manifest resource stream.
            using (var reader = new StreamReader(stream))
            {
                analyticsIdentifiersStr = reader.ReadToEnd();
            }

            // The JSON keys must match the AppDynamicsAnalyticIdentifiers property names for the
            // group identifier and collector URL to be filled.
            AppDynamicsAnalyticIdentifiers analyticIdentifiers = JsonConvert.DeserializeObject<AppDynamicsAnalyticIdentifiers>(analyticsIdentifiersStr);

            //Init agent
            var appDynamicsAgentConfiguration = AgentConfiguration.Create(analyticIdentifiers.MobileGroupdIdentifier);

            //NB - Important - this must be set to false, since setting this to true will create a serialization issue again which will prevent sending crash data
            Instrumentation.enableAggregateExceptionReporting = false;
            appDynamicsAgentConfiguration.CollectorURL = analyticIdentifiers.CollectionURL;
            appDynamicsAgentConfiguration.LoggingLevel = LoggingLevel.ALL;

            // Runs last so the agent starts with the collector URL, logging level and
            // aggregate-exception flag already set.
            Instrumentation.InitWithConfiguration(appDynamicsAgentConfiguration);
        }

        /// <summary>
        /// Triggered when the current app doman throws an unhandled exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            StateViewModel.Analytics.LogExceptionUnhandled(e.ExceptionObject as Exception);
        }
        
        #endregion
    }
}
