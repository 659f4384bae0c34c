using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation.Biller.DataBundle
{
    /// <summary>
    /// The bundle and package selectors of a data bundle biller. The package field and its
    /// command arrive once a bundle is chosen, so both raise a change.
    /// </summary>
    public class BillerDataBundleViewModel : NotifyPropertyChanged
    {
        private FormField _bundlePackageFormField;
        private ICommand _dataBundleCommand;
        private ICommand _dataBundlePackageCommand;

        public Form Form { get; }

        public FormField BundleFormField { get; }

        public FormField BundlePackageFormField
        {
            get => _bundlePackageFormField;
            set => SetField(ref _bundlePackageFormField, value);
        }

        public ICommand DataBundleCommand
        {
            get => _dataBundleCommand;
            set => SetField(ref _dataBundleCommand, value);
        }

        public ICommand DataBundlePackageCommand
        {
            get => _dataBundlePackageCommand;
            set => SetField(ref _dataBundlePackageCommand, value);
        }

        public BillerDataBundleViewModel(Form form, FormField bundleFormField)
        {
            Form = form;
            BundleFormField = bundleFormField;
        }
    }
}
