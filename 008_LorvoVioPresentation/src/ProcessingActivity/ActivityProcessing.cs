/*
 * Shows one popup page across nested busy periods. A lock-guarded counter means only the first
 * ShowAsync pushes the page and only the matching last HideAsync removes it. An end-sequence
 * filename set beforehand lets hiding wait for an end animation.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;

namespace LorvoVio.Presentation.ProcessingActivity
{
    public class ActivityProcessing : IActivityProcessing
    {
        private string _animationFilename;
        private string _animationEndSequenceFilename;
        private bool _hasEndAnimation;
        private ProcessingPage _popupPage;
        /// <summary>
        /// Static, so all instances share this lock even though the counter and page belong to each
        /// instance.
        /// </summary>
        private static object _lock = new object();
        private bool _animationFinished;

        /// <summary>
        /// Count of unmatched ShowAsync calls; two shows and one hide leave 1, so the page stays
        /// up.
        /// </summary>
        int _showCounter;

        public bool IsShowing { get; private set; }

        public void SetIndicatorAnimations(string animationFilename, string animationEndSequenceFilename = null)
        {
            _animationFilename = animationFilename;
            _animationEndSequenceFilename = animationEndSequenceFilename;
            _hasEndAnimation = !string.IsNullOrEmpty(_animationEndSequenceFilename);
        }

        public async Task ShowAsync()
        {
            bool shouldShow;
            lock (_lock)
            {
                IsShowing = shouldShow = _showCounter == 0;
                _showCounter++;
            }
            if (shouldShow)
            {
                _popupPage = new ProcessingPage();
                await PopupNavigation.Instance.PushAsync(_popupPage);
            }
        }

        public async Task HideAsync(bool showEndSequence = false)
        {
            bool shouldHide;
            ProcessingPage page;
            lock (_lock)
            {
                // The page is read under the lock so the removal below targets the page current at
                // this point.
                page = _popupPage;
                _showCounter--;
                shouldHide = _showCounter == 0;
                IsShowing = _showCounter > 0;
            }
            if (shouldHide)
            {
                // Polls every 333 ms until the finished flag is set, then resets it so a later
                // hide waits again.
                if (_hasEndAnimation && showEndSequence)
                {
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
