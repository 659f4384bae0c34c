/*
 * Downloads a file from a URL and opens it, but only when the URL's extension is exactly ".pdf";
 * for any other URL, execution does nothing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform.Launcher;
using LorvoVio.Model;
using static LorvoVio.Model.StateModel;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandDownloadPdfFromUrl : CommandBaseActivityIndicatorAsync
    {
        private readonly string _url;
        private PDFDownloader _pdfDownloader;
        private const string _pdfFileExtension = ".pdf";

        public CommandDownloadPdfFromUrl(string url)
        {
            _url = url;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if(IsFilePDF())
            {
                // Assigned before the downloader is created; the lambda reads _pdfDownloader only
                // when it runs, so it sees the instance created on the next line.
                PostActivityIndicatorAction = async (param) =>
                {
                    await DependencyInjectionContainer.Resolve<ILauncher>().OpenFileAsync(_pdfDownloader.PDFFileName, _pdfDownloader.PDFDirectoryPath);
                };
                _pdfDownloader = new PDFDownloader();
                await _pdfDownloader.DownloadPDFAsync(_url);
            }
        }

        private bool IsFilePDF()
        {
            // Ordinal, case-sensitive comparison: "…/report.pdf" passes, while "…/report.PDF"
            // yields ".PDF" and is skipped.
            return Path.GetExtension(_url) == _pdfFileExtension;
        }
    }
}
