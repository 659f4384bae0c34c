/*
 * Package picker for a data bundle bill payment. When run, it wraps each package given at
 * construction in a ListItem carrying the package's name, the package itself and its ToString
 * text, and awaits the shared item selector's result. A chosen package is written to the form's
 * package field and to the orchestrator, which keeps its MobileDataPackage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.BillerPresentment;
using LorvoVio.Presentation.Biller.DataBundle;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form.DataBundle
{
    /// <summary>
    /// Opens the package selector for the chosen bundle and stores the chosen package, whose price
    /// becomes the payment's amount.
    /// </summary>
    public class CommandDataBundlePackage : CommandDataBundleBase
    {
        /// <summary>
        /// Fixed at construction, so each run offers the same packages.
        /// </summary>
        private readonly List<ListItemDataBundlePackage> _packages;

        public CommandDataBundlePackage(DataBundleOrchestrator dataBundleCreator, IMvxNavigationService navigationService, List<ListItemDataBundlePackage> packages)
            : base(navigationService, dataBundleCreator)
        {
            _packages = packages;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var items = _packages.Select(package => new ListItem(package.Name, package, package.ToString())).ToList();
            // The selector's result is awaited, so the command finishes only when the selector
            // closes.
            var selectedListItem = await NavigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

            // A dismissed selector keeps the current package.
            if (selectedListItem?.Tag is ListItemDataBundlePackage package)
            {
                DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField.Value = package;
                // The as-cast passes null when the package's data object is not a
                // MobileDataPackage.
                DataBundleCreator.SetMobileDataPackage(package.MobileDataPackage as MobileDataPackage);
            }
        }
    }
}
