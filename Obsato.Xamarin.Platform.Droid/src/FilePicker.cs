using System.Threading.Tasks;
using Obsato.Xamarin.Platform.FilePicker;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// Picks a file with Xamarin.Essentials' file picker.
    /// </summary>
    public class FilePicker : IFilePicker
    {
        /// <summary>Null when the user cancels.</summary>
        public async Task<FileResult> PickAsync()
        {
            return await ToFileResult(await global::Xamarin.Essentials.FilePicker.PickAsync());
        }

        /// <summary>The picked file with its content open for reading; null for none.</summary>
        internal static async Task<FileResult> ToFileResult(global::Xamarin.Essentials.FileResult file)
        {
            if (file == null)
            {
                return null;
            }

            return new FileResult { FileName = file.FileName, ContentType = file.ContentType, FileStream = await file.OpenReadAsync() };
        }
    }
}
