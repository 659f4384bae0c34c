/*
 * Adds data bundle selection to a bill payment form when the payee is a data bundle biller. Create
 * attaches a required bundle field to the form, builds the bundle view model and its command,
 * picks single or multiple bundle product information from the country setting, and registers
 * itself as the form's amount source. Later the bundle commands call SetMobileData and
 * SetMobileDataPackage, and Amount reads the stored package back as the payment amount.
 */
using LorvoVio.Model;
using LorvoVio.Model.BillerPresentment;
using LorvoVio.Model.Payment.ProductInformation;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Biller.DataBundle;
using LorvoVio.ViewModel.Shared.ViewModels;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form.DataBundle;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// Works as both the bundle setup helper and the ITransactionAmount of the form.
    /// </summary>
    public class DataBundleOrchestrator : ITransactionAmount
    {
        /// <summary>
        /// Set only when Create finds a data bundle biller; the setters and Amount depend on it.
        /// </summary>
        private IDataBundleBillerViewModel _viewModel;
        public BillerDataBundleViewModel BillerDataBundleViewModel { get; private set; }

        /// <summary>
        /// Does nothing unless the recipient is present and its payee is a presentment payee
        /// flagged as a data bundle biller; in every other case BillerDataBundleViewModel stays
        /// null.
        /// </summary>
        public void Create(IDataBundleBillerViewModel viewModel, IMvxNavigationService navigationService,
            RecipientDetailed recipientDetailed, Obsato.DotNetStandard.ViewModel.Input.Form form)
        {
            if (recipientDetailed != null)
            {
                var payeePresentment = recipientDetailed.Payee as PayeePresentment;

                if (payeePresentment != null && payeePresentment.IsDataBundleBiller)
                {
                    _viewModel = viewModel;
                    var payeeDataBundle = payeePresentment.DataBundle;
                    var formFieldDataBundle = new Obsato.DotNetStandard.ViewModel.Input.FormField(Resources.FormDataBundleLabel);
                    formFieldDataBundle.AddValidation(new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(Resources.FormDataBundleValidationMessage));
                    // The bundle field is added as required, so the form stays invalid until a
                    // bundle is picked.
                    form.AddField(formFieldDataBundle, false);
                    var billerDataBundleViewModel = new BillerDataBundleViewModel(form, formFieldDataBundle);
                    // The command gets this orchestrator so it can write the user's choices back
                    // here.
                    billerDataBundleViewModel.DataBundleCommand = new CommandDataBundle(this, navigationService, payeeDataBundle);
                    // The country customisation flag chooses between single and multiple bundle
                    // product information; both are used through the
                    // BillPaymentDataBundleProductInformation cast in the setters and Amount.
                    _viewModel.PaymentProductInformation = StateModel.CountryCustomisation.BillPaymentValidateIsSingleDataBundle ? 
                        (IPaymentProductInformation)new BillPaymentSingleDataBundleProductInformation() : 
                        (IPaymentProductInformation)new BillPaymentMultipleDataBundleProductInformation();
                    // Once this is set, the continue command reads its amount from Amount below,
                    // not from a typed field.
                    _viewModel.TransactionAmount = this;
                    BillerDataBundleViewModel = billerDataBundleViewModel;
                }
            }
        }

        /// <summary>
        /// Writes the chosen bundle into the view model's current product information, which must
        /// be bundle product information.
        /// </summary>
        public void SetMobileData(MobileDataBundle mobileData)
        {
            (_viewModel.PaymentProductInformation as BillPaymentDataBundleProductInformation).MobileData = mobileData;
        }

        /// <summary>
        /// Writes the chosen package, whose price Amount later reads.
        /// </summary>
        public void SetMobileDataPackage(MobileDataPackage mobileDataPackage)
        {
            (_viewModel.PaymentProductInformation as BillPaymentDataBundleProductInformation).MobileDataPackage = mobileDataPackage;
        }

        /// <summary>
        /// Builds the payment amount from the selected package's price, copying its currency code
        /// and value; it needs a package to have been set.
        /// </summary>
        public Money Amount()
        {
            var dataPackageProductInformation = _viewModel.PaymentProductInformation as BillPaymentDataBundleProductInformation;
            return new Money(dataPackageProductInformation.MobileDataPackage.Amt.Code, dataPackageProductInformation.MobileDataPackage.Amt.Amount);
        }
    }
}
