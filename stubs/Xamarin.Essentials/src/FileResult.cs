// Part of the Xamarin.Essentials replacement: a file on the phone, as the pickers and sharing
// hand it over.
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        /// <summary>
        /// From the file's extension, e.g. application/pdf for report.pdf.
        /// </summary>
        public string ContentType
        {
            get
            {
                switch (Path.GetExtension(FullPath).ToLowerInvariant())
                {
                    case ".pdf": return "application/pdf";
                    case ".png": return "image/png";
                    case ".jpg":
                    case ".jpeg": return "image/jpeg";
                    default: return "application/octet-stream";
                }
            }
        }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }
}
