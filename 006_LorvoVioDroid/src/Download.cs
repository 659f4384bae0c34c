/*
 * Registers Download as the Xamarin.Forms dependency for IDownload, so shared code that resolves
 * that interface gets this class. It writes the bytes to a file and reports the outcome as an
 * already completed task.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LorvoVio.Droid;
using LorvoVio.Presentation.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(Download))]
namespace LorvoVio.Droid
{
    /// <summary>
    /// Saves images in the phone's pictures folder.
    /// </summary>
    public class Download : IDownload
    {
        public Task<bool> DownloadImageFromByte(byte[] bytes, string fileName)
        {
            try
            {
                // SpecialFolderOption.Create makes the pictures folder if it is missing, and
                // WriteAllBytes overwrites an existing file of the same name.
                var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.Create);
                File.WriteAllBytes(Path.Combine(pictures, fileName), bytes);
                return Task.FromResult(true);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Only IO and permission failures become false.
                return Task.FromResult(false);
            }
        }
    }
}
