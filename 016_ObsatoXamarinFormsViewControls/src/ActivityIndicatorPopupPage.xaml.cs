/*
 * Popup page that hosts the Lottie view driven by ActivityIndicator, and that the back button
 * cannot dismiss.
 */
using Rg.Plugins.Popup.Pages;
using Lottie.Forms;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
	public partial class ActivityIndicatorPopupPage : PopupPage
    {
        public AnimationView AnimationView { get; }

        public ActivityIndicatorPopupPage()
        {
			InitializeComponent();
			AnimationView = LottieAnimationView;
		}

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press.
            return true;
        }
    }
}
