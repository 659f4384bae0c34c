/*
 * Loads the merchant terms once, during Initialize. The gateway call runs inside OperationLoad,
 * and the returned HTML is wrapped in a web view source that the view binds to.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.TermsAndConditions
{
    /// <summary>
    /// The bank's terms for merchants, as the gateway gives them in HTML.
    /// </summary>
    public class TermsAndConditionsViewModel : MvxViewModel
    {
        private HtmlWebViewSource _htmlSourceString;

        public HtmlWebViewSource HtmlSourceString
        {
            get => _htmlSourceString;
            private set => SetProperty(ref _htmlSourceString, value);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationLoad(async () =>
            {
                var response = await Merchant.Service.GetTermsAndCondition();
                // A missing Content gives a null Html rather than an exception.
                HtmlSourceString = new HtmlWebViewSource { Html = response.Content?.TermsAnCond };
            }).ExecuteAsync();
        }
    }
}
