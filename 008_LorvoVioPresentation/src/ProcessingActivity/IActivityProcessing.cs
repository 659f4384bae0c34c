using System.Threading.Tasks;

namespace LorvoVio.Presentation.ProcessingActivity
{
    /// <summary>
    /// The processing screen shown over the app while a payment runs. Shows and hides nest: the
    /// screen stays up until each ShowAsync has had its HideAsync.
    /// </summary>
    public interface IActivityProcessing
    {
        bool IsShowing { get; }

        void SetIndicatorAnimations(string animationFilename, string animationEndSequenceFilename = null);

        Task ShowAsync();

        Task HideAsync(bool showEndSequence = false);
    }
}
