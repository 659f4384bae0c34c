/*
 * Base for the data bundle and package commands; it holds the navigation service and the
 * orchestrator they both use to open selectors and store choices.
 */
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form.DataBundle
{
    public abstract class CommandDataBundleBase : Presentation.Executables.CommandBaseAsynchronous
    {
        protected IMvxNavigationService NavigationService { get; }
        protected DataBundleOrchestrator DataBundleCreator { get; }

        #region Constructor

        /// <summary>
        /// Passes an empty string to the asynchronous command base.
        /// </summary>
        public CommandDataBundleBase(IMvxNavigationService navigationService, DataBundleOrchestrator dataBundleCreator) : base("")
        {
            NavigationService = navigationService;
            DataBundleCreator = dataBundleCreator;
        }

        #endregion
    }
}
