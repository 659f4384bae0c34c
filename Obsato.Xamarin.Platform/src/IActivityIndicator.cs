using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// The busy indicator shown over the app while work runs. Shows and hides nest: the indicator
    /// stays up until each ShowAsync has had its HideAsync.
    /// </summary>
    public interface IActivityIndicator
    {
        /// <summary>True while at least one ShowAsync has not been hidden yet.</summary>
        bool IsShowing { get; }

        /// <summary>The animation played while showing, and the one played once when hiding with showEndSequence.</summary>
        void SetIndicatorAnimations(string animationFilename, string animationEndSequenceFilename = null);

        Task ShowAsync();

        Task HideAsync(bool showEndSequence = false);
    }
}
