/*
 * Fetches the payment notice for one transaction reference and then opens it.
 * ExecuteImplementationAsync stores the downloaded string in _pdf, and the follow-up action set in
 * the constructor reads that field. The action therefore opens nothing unless a download has run
 * and left a non-blank value.
 */
using System;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform.Launcher;
using LorvoVio.Model.Payment;
using static LorvoVio.Model.StateModel;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandDownloadNoticeOfPayment : CommandBaseActivityIndicatorAsync
    {
        private readonly string _transactionReferenceNumber;
        private string _pdf;

        public CommandDownloadNoticeOfPayment(string transactionReferenceNumber)
        {
            _transactionReferenceNumber = transactionReferenceNumber;

            PostActivityIndicatorAction = async (data) =>
            {
                if (!String.IsNullOrWhiteSpace(_pdf))
                {
                    // The transaction reference is passed as the first argument, and the
                    // downloaded content as the second.
                    await DependencyInjectionContainer.Resolve<ILauncher>().OpenFileAsync(_transactionReferenceNumber, _pdf);
                }
            };
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var paymentModel = new Payment();
            _pdf = await paymentModel.DownloadNoticeOfPayment(_transactionReferenceNumber);
        }
    }
}
