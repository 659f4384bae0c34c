/*
 * Lets the user pick a mobile data bundle for a data bundle biller and then sets up the package
 * choice that depends on it. The bundle-to-packages dictionary is turned into selector list items,
 * the shared item selector is opened, and the awaited result is written into the orchestrator's
 * form field and payment product information. A required package field is added to the form the
 * first time a bundle is picked. After each pick the package value is reset and a new package
 * command is built for that bundle's packages. When a bundle has exactly one package, that package
 * is chosen automatically.
 */
using LorvoVio.Model.BillerPresentment;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using Obsato.DotNetStandard.Instrumentation;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Biller.DataBundle;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form.DataBundle
{
    /// <summary>
    /// Bundle selection command holding the biller's bundle data given at construction.
    /// </summary>
    public class CommandDataBundle : CommandDataBundleBase
    {
        private readonly LorvoVio.Model.BillerPresentment.DataBundle _dataBundle;
        public CommandDataBundle(DataBundleOrchestrator dataBundleCreator, IMvxNavigationService navigationService,
            LorvoVio.Model.BillerPresentment.DataBundle dataBundle)
            : base(navigationService, dataBundleCreator)
        {
            _dataBundle = dataBundle;
        }

        /// <summary>
        /// Each run rebuilds the list items from the same bundle data, so the selector always shows
        /// the full set.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {  
            var listItemsSelector = GetListItemFromMobileDataBundle(_dataBundle.Items);

            var selectedListItem = await NavigateToSelectorAndReturnSelectedItem(listItemsSelector);
            // A null result means the selector closed without a choice; the method returns and
            // nothing is changed.
            if (selectedListItem == null)
            {
                return;
            }

            // The selector gives back the ListItem; its Tag carries the ListItemDataBundle built
            // in GetListItemFromMobileDataBundle.
            var selectedItem = selectedListItem.Tag as ListItemDataBundle;
            DataBundleCreator.BillerDataBundleViewModel.BundleFormField.Value = selectedItem;
            // Stores the bundle in the payment product information through the orchestrator,
            // beside the form field value shown to the user.
            DataBundleCreator.SetMobileData(selectedItem.MobileDataBundleItem as MobileDataBundle);

            // The package field is created only once and reused on later picks, so the form never
            // holds two package fields.
            if (DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField == null)
            {
                DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField = new Obsato.DotNetStandard.ViewModel.Input.FormField(Resources.FormDataBundlePackageLabel);
                DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField.AddValidation(new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(Resources.FormDataBundlePackageValidationMessage));
                DataBundleCreator.BillerDataBundleViewModel.Form.AddField(DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField, false);
            }

            // A new bundle makes any earlier package choice stale, so the package field is emptied
            // before the new package command is attached.
            DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField.Value = null;
            DataBundleCreator.BillerDataBundleViewModel.DataBundlePackageCommand = new CommandDataBundlePackage(DataBundleCreator, NavigationService, selectedItem.ListItemDataBundlePackages);

            // With one package there is nothing to choose: for example, a bundle with a single
            // package is filled in directly and the amount becomes that package's price.
            if (selectedItem.ListItemDataBundlePackages.Count == 1)
            {
                var selectedBundlePackage = selectedItem.ListItemDataBundlePackages[0];
                DataBundleCreator.BillerDataBundleViewModel.BundlePackageFormField.Value = selectedBundlePackage;
                DataBundleCreator.SetMobileDataPackage(selectedBundlePackage.MobileDataPackage as MobileDataPackage);
            }
        }
        
        /// <summary>
        /// Opens the shared selector and returns the awaited result of that navigation, which is
        /// the chosen ListItem or null.
        /// </summary>
        private Task<ListItem> NavigateToSelectorAndReturnSelectedItem(List<ListItem> listItems)
        {
            var parameter = new ParameterSharedItemSelector { Items = listItems };
            return NavigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameter);
        }

        /// <summary>
        /// Builds one list item per bundle, titled with the bundle name. Its tag wraps the bundle
        /// and its packages, each package carrying its name and amount. An empty dictionary gives
        /// an empty list, and items follow the dictionary's enumeration order.
        /// </summary>
        private List<ListItem> GetListItemFromMobileDataBundle(Dictionary<MobileDataBundle, List<MobileDataPackage>> items)
        {
            var listItemsDataBundle = new List<ListItem>();
            foreach (var itemDataBundle in items)
            {
                var listItemsDataBundlePackage = new List<ListItemDataBundlePackage>();
                foreach (var dataBundlePackage in itemDataBundle.Value)
                {
                    listItemsDataBundlePackage.Add(new ListItemDataBundlePackage(dataBundlePackage, dataBundlePackage.PackageName, dataBundlePackage.Amt));
                }

                listItemsDataBundle.Add(new ListItem(itemDataBundle.Key.BundleName, new ListItemDataBundle(itemDataBundle.Key, itemDataBundle.Key.BundleName, listItemsDataBundlePackage), ""));
            }
            return listItemsDataBundle;
        }
    }
}
