/*
 * Shows one Lottie-animated popup for overlapping busy periods by counting nested ShowAsync and
 * HideAsync calls. Only the first ShowAsync pushes a new popup page, and only the HideAsync that
 * brings the count back to zero removes that page, optionally after playing a one-shot end
 * animation. SetIndicatorAnimations should be called before ShowAsync, because the page reads the
 * animation file name when it is built.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Obsato.Xamarin.Platform;

namespace Obsato.Xamarin.Forms.View.Controls
{
	public class ActivityIndicator : IActivityIndicator
    {
        private static object _lock = new object();

        private string _animationFilename;
        private string _animationEndSequenceFilename;
        private bool _hasEndAnimation;
        private ActivityIndicatorPopupPage _popupPage;
        /// <summary>
        /// Set by the OnFinishedAnimation handler, polled by HideAsync, then reset after the end
        /// sequence.
        /// </summary>
        private bool _animationFinished;
        /// <summary>
        /// Number of ShowAsync calls not yet matched by HideAsync, read and changed under _lock.
        /// </summary>
        private int _showCounter;

        public bool IsShowing { get; private set; }

        public void SetIndicatorAnimations(string animationFilename, string animationEndSequenceFilename = null)
        {
            _animationFilename = animationFilename;
            _animationEndSequenceFilename = animationEndSequenceFilename;
            // The end sequence can only play when a non-empty file name was given.
            _hasEndAnimation = !string.IsNullOrEmpty(_animationEndSequenceFilename);
        }

        public async Task ShowAsync()
        {
            bool show = false;
            lock (_lock)
            {
                // Example: at count 0 show is true and the count becomes 1; a second call sees 1,
                // so show is false and the count becomes 2 with no second page.
                IsShowing = show = _showCounter == 0;
                _showCounter++;
            }
            if (show)
            {
                _popupPage = new ActivityIndicatorPopupPage();
                _popupPage.AnimationView.Animation = _animationFilename;
                _popupPage.AnimationView.RepeatMode = Lottie.Forms.RepeatMode.Reverse;
                _popupPage.AnimationView.AutoPlay = true;
                await PopupNavigation.Instance.PushAsync(_popupPage);
            }
        }

        public async Task HideAsync(bool showEndSequence = false)
        {
            bool hide = false;
            ActivityIndicatorPopupPage page = null;
            lock (_lock)
            {
                _showCounter--;
                // Example: at count 2 the first HideAsync leaves 1 and does nothing, and the
                // second leaves 0 and removes the page captured here under the lock.
                hide = _showCounter == 0;
                page = _popupPage;
                IsShowing = _showCounter > 0;
            }
            if (hide)
            {
                if (_hasEndAnimation & showEndSequence)
                {
                    page.AnimationView.Animation = _animationEndSequenceFilename;
                    page.AnimationView.RepeatCount = 0;
                    page.AnimationView.OnFinishedAnimation += (sender, e) => { _animationFinished = true; };
                    // Waits the animation's reported Duration first, then polls every 333 ms until
                    // the finished event sets the flag.
                    await Task.Delay((int)page.AnimationView.Duration);
                    while (!_animationFinished)
                    {
                        await Task.Delay(333);
                    }
                    _animationFinished = false;
                }
                await PopupNavigation.Instance.RemovePageAsync(page);
            }
        }
    }
}
