using System.IO;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// A file the user picked or photographed, with its content ready to read.
    /// </summary>
    public class FileResult
    {
        /// <summary>The file's name, with its extension.</summary>
        public string FileName { get; set; }

        /// <summary>The file's MIME type, e.g. image/jpeg.</summary>
        public string ContentType { get; set; }

        /// <summary>The file's content.</summary>
        public Stream FileStream { get; set; }
    }
}
