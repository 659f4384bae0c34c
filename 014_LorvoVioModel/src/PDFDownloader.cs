using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using LorvoVio.Model.Exceptions;

namespace LorvoVio.Model
{
    /// <summary>
    /// Downloads a PDF document (a brochure or terms file the app links to) into the user's
    /// documents folder, so it can be opened from there.
    /// </summary>
    public class PDFDownloader
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// The file name taken from the URL, e.g. terms.pdf.
        /// </summary>
        public string PDFFileName { get; private set; }

        /// <summary>
        /// The full path the PDF was saved at: the documents folder with PDFFileName.
        /// </summary>
        public string PDFDirectoryPath { get; private set; }

        /// <summary>
        /// Overwrites an earlier download of the same name. Any failure to fetch or save throws
        /// PDFDownloadException.
        /// </summary>
        public async Task DownloadPDFAsync(string url)
        {
            try
            {
                var bytes = await HttpClient.GetByteArrayAsync(url);
                var directory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                Directory.CreateDirectory(directory);
                PDFFileName = Path.GetFileName(new Uri(url).LocalPath);
                PDFDirectoryPath = Path.Combine(directory, PDFFileName);
                File.WriteAllBytes(PDFDirectoryPath, bytes);
            }
            catch (Exception)
            {
                throw new PDFDownloadException();
            }
        }
    }
}
