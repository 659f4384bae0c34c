using System;
using System.IO;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// Saves files the gateway sends as Base64 text into one directory.
    /// </summary>
    public class FileService
    {
        private readonly string _directory;

        public FileService(string directory)
        {
            _directory = directory;
        }

        /// <summary>
        /// Decodes the data and writes it under the file name, overwriting any earlier file of
        /// that name; returns the file's full path. Data that is not Base64 throws FormatException.
        /// </summary>
        public string SaveFile(string fileName, string base64Data)
        {
            Directory.CreateDirectory(_directory);
            var filePath = Path.Combine(_directory, fileName);
            File.WriteAllBytes(filePath, Convert.FromBase64String(base64Data));
            return filePath;
        }
    }
}
