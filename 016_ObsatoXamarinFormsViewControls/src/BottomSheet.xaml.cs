/*
 * Popup page that presents supplied content in a sheet and uses a MoveAnimation when appearing and
 * disappearing. Content assigned to BottomSheetContent is forwarded to the Container element's
 * SheetContent, and the container's OnClosePopup event closes the popup. ShowAsync pushes this
 * page onto the Rg.Plugins.Popup stack, while CloseAsync pops the topmost popup, which is this
 * sheet only if nothing was pushed above it.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
	public partial class BottomSheet : PopupPage
    {
		public static readonly BindableProperty BottomSheetContentProperty =
			BindableProperty.Create("BottomSheetContent", typeof(ContentView), typeof(BottomSheet), null, propertyChanged: OnBottomSheetContentChanged);
		/// <summary>
		/// Defaults to TwoThirds when no portion is set.
		/// </summary>
		public static readonly BindableProperty ScreenPortionProperty =
			BindableProperty.Create("ScreenPortion", typeof(ScreenPortion), typeof(BottomSheet), ScreenPortion.TwoThirds);

		private double _height;
        private readonly DisplayInfo _displayInfo;
		
		public ContentView BottomSheetContent
		{
			get { return (ContentView)GetValue(BottomSheetContentProperty); }
			set { SetValue(BottomSheetContentProperty, value); }
		}
		/// <summary>
		/// Forwards each new content value to the container, so changing BottomSheetContent after
		/// construction swaps what the sheet shows.
		/// </summary>
		private static void OnBottomSheetContentChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var bottomSheet = (bindable as BottomSheet);
			if (bottomSheet != null)
				bottomSheet.Container.SheetContent = (ContentView)newValue;
		}
		public ScreenPortion ScreenPortion
		{
			get { return (ScreenPortion)GetValue(ScreenPortionProperty); }
			set { SetValue(ScreenPortionProperty, value); }
		}

		public BottomSheet()
		{
			InitializeComponent();

            Animation = new MoveAnimation();
			
			// The container raises this event to request closing, which is handled by
			// OnClosePopup.
			Container.OnClosePopup += OnClosePopup;

            _displayInfo = DeviceDisplay.MainDisplayInfo;
            // Only on devices whose name contains "iPhone X", the iOS safe-area insets are copied,
            // the bottom inset is replaced with -34, and the result becomes the page padding.
            if (DeviceInfo.Name.Contains("iPhone X"))
            {
                var padding = global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<iOS>());
                padding.Bottom = -34;
                Padding = padding;
            }
        }

        protected override void OnDisappearingAnimationEnd()
        {
            // Clears any vertical offset left on the container's content once the page has gone,
            // so the next show starts from offset zero.
            Container.Content.TranslationY = 0;
            base.OnDisappearingAnimationEnd();
        }
        
        public async Task ShowAsync()
        {
            await PopupNavigation.Instance.PushAsync(this);
        }
		
        public Task CloseAsync()
        {
            return PopupNavigation.Instance.PopAsync();
        }
		
		private async void OnClosePopup(object sender, EventArgs e)
        {
            await CloseAsync();
        }
    }
}
