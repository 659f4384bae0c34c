// Stand-in for Rg.Plugins.Popup's popup animations: how a popup's content enters and leaves.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    public interface IPopupAnimation
    {
        /// <summary>Puts the content where the appearing animation starts.</summary>
        void Preparing(View content, PopupPage page);

        Task Appearing(View content, PopupPage page);

        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>
    /// Slides the content up from below the page and back down.
    /// </summary>
    public class MoveAnimation : IPopupAnimation
    {
        public void Preparing(View content, PopupPage page)
        {
            if (content != null)
            {
                content.TranslationY = page.Height;
            }
        }

        public Task Appearing(View content, PopupPage page)
        {
            return content == null ? Task.CompletedTask : content.TranslateTo(0, 0, 300, Easing.SinOut);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            return content == null ? Task.CompletedTask : content.TranslateTo(0, page.Height, 300, Easing.SinIn);
        }
    }

    /// <summary>
    /// Fades the whole page in and out.
    /// </summary>
    public class FadeAnimation : IPopupAnimation
    {
        public void Preparing(View content, PopupPage page)
        {
            page.Opacity = 0;
        }

        public Task Appearing(View content, PopupPage page)
        {
            return page.FadeTo(1, 200);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            return page.FadeTo(0, 200);
        }
    }
}
