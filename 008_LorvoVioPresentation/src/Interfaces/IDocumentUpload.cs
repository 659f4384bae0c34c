using Obsato.Xamarin.Platform;

namespace LorvoVio.Presentation.Interfaces
{
    /// <summary>
    /// A view model that keeps the document the user uploaded, not only its name.
    /// </summary>
    public interface IDocumentUpload
    {
        byte[] FileByteArray { get; set; }

        FileResult FileResult { get; set; }
    }
}
