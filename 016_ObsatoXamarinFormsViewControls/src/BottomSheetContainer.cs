/*
 * The constructor builds one StackLayout, holding the handle and a holder view, and makes it the
 * view's content. SheetContent and ScreenPortion only feed that layout: the first swaps the
 * holder's content, and the second resizes the sheet through SizeSheet, as OnSizeAllocated also
 * does. The pan handler moves the sheet with TranslationY and keeps the drag distance in _dragY
 * across the Running and Completed updates. On close, the control only raises OnClosePopup, and
 * the sheet stays where the drag left it.
 */
using System;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// The sheet of a BottomSheet: SheetContent under a drag handle, resting at the bottom and as
    /// tall as ScreenPortion of the space it is given. Dragging the sheet down by more than a third
    /// of its height raises OnClosePopup; a shorter drag lets it spring back.
    /// </summary>
    public class BottomSheetContainer : ContentView
    {
        public static readonly BindableProperty SheetContentProperty =
            BindableProperty.Create(nameof(SheetContent), typeof(ContentView), typeof(BottomSheetContainer), null,
                propertyChanged: (bindable, oldValue, newValue) => ((BottomSheetContainer)bindable)._sheetContent.Content = (ContentView)newValue);

        public static readonly BindableProperty ScreenPortionProperty =
            BindableProperty.Create(nameof(ScreenPortion), typeof(ScreenPortion), typeof(BottomSheetContainer), ScreenPortion.TwoThirds,
                propertyChanged: (bindable, oldValue, newValue) => ((BottomSheetContainer)bindable).SizeSheet());

        private readonly ContentView _sheetContent = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };
        private readonly StackLayout _sheet;
        /// <summary>
        /// The last clamped downward distance from a Running update. The end-of-gesture check reads
        /// this stored value rather than the values of the Completed update, and it is reset to 0
        /// after every gesture.
        /// </summary>
        private double _dragY;

        public BottomSheetContainer()
        {
            _sheet = new StackLayout
            {
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0, 8, 0, 0),
                BackgroundColor = Color.White,
                Children =
                {
                    new BoxView { HeightRequest = 4, WidthRequest = 40, CornerRadius = 2, Color = Color.LightGray, HorizontalOptions = LayoutOptions.Center },
                    _sheetContent
                }
            };

            var pan = new PanGestureRecognizer();
            pan.PanUpdated += OnPanUpdated;
            _sheet.GestureRecognizers.Add(pan);
            Content = _sheet;
        }

        public ContentView SheetContent
        {
            get => (ContentView)GetValue(SheetContentProperty);
            set => SetValue(SheetContentProperty, value);
        }

        public ScreenPortion ScreenPortion
        {
            get => (ScreenPortion)GetValue(ScreenPortionProperty);
            set => SetValue(ScreenPortionProperty, value);
        }

        /// <summary>
        /// Raised when the user drags the sheet away.
        /// </summary>
        public event EventHandler OnClosePopup;

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            SizeSheet();
        }

        private void SizeSheet()
        {
            // Before the first layout Height is not yet positive, so a ScreenPortion set early
            // only takes effect when OnSizeAllocated calls this again with a real height.
            if (Height <= 0)
            {
                return;
            }

            // For example, with a height of 900, OneThird gives a sheet 300 high and TwoThirds
            // gives 600. Any other value fills all 900.
            var portion = ScreenPortion == ScreenPortion.OneThird ? 1.0 / 3 : ScreenPortion == ScreenPortion.TwoThirds ? 2.0 / 3 : 1.0;
            _sheet.HeightRequest = Height * portion;
        }

        /// <summary>
        /// The sheet follows the finger downwards only.
        /// </summary>
        private async void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // Upward drags give a negative TotalY, which is clamped to 0 so the sheet
                    // never rises above its resting place.
                    _dragY = Math.Max(0, e.TotalY);
                    _sheet.TranslationY = _dragY;
                    break;
                case GestureStatus.Completed:
                case GestureStatus.Canceled:
                    // A cancelled gesture always springs back, whatever its distance. For example,
                    // on a sheet 600 high, a completed drag of 250 passes the limit of 200 and
                    // closes, while one of 150 springs back.
                    if (e.StatusType == GestureStatus.Completed && _dragY > _sheet.Height / 3)
                    {
                        OnClosePopup?.Invoke(this, EventArgs.Empty);
                    }
                    else
                    {
                        await _sheet.TranslateTo(0, 0, 150, Easing.SinOut);
                    }

                    _dragY = 0;
                    break;
            }
        }
    }
}
