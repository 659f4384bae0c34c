/*
 * A popup page that hosts one swappable content view in a grid and slides the whole grid
 * vertically. How far it slides depends on ScreenPortion and on the content's height. Each layout
 * change runs SetModeToFullScreen, which places the grid and sets _relativeScreenHeightFactor, the
 * largest share of the screen the sheet may cover. When the content is shorter than the chosen
 * portion, the pan handler on the drag handle moves the grid, clamped to that factor, using _newY
 * as the resting offset. TransitionToFullScreenMode raises the sheet to that limit and fades in
 * the search bar, whose text goes to the view model's SearchCommand.
 */
using System;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class BottomSheetWithSearch : PopupPage
    {
        /// <summary>
        /// Supplies the close and search commands; may be null, in which case the close button and
        /// search bar stay hidden.
        /// </summary>
        private readonly ISearchable _viewModelForContent;

        /// <summary>
        /// The child currently in the grid, kept so it can be removed when ContentView is replaced.
        /// </summary>
        private global::Xamarin.Forms.View _currentContentView;
        /// <summary>
        /// Set when a new content view is added and cleared once its bottom margin has been
        /// adjusted.
        /// </summary>
        private bool _hasNewContentView;
        private bool _hasValidSystemPadding;

        private TapGestureRecognizer _dragSheetTapGestureRecognizer;
        private PanGestureRecognizer _dragSheetPanGestureRecognizer;

        private bool _isDragable;
        /// <summary>
        /// Resting TranslationY of the grid; on platforms other than Android, pan deltas are added
        /// to this.
        /// </summary>
        private double _newY;
        /// <summary>
        /// Fraction of Height the sheet may cover when dragged or expanded; stays 0 until the first
        /// layout pass.
        /// </summary>
        private double _relativeScreenHeightFactor;

        /// <summary>
        /// A change swaps the grid child through OnContentViewChanged.
        /// </summary>
        public static readonly BindableProperty ContentViewProperty = BindableProperty.Create(
            nameof(ContentView),
            typeof(global::Xamarin.Forms.View),
            typeof(BottomSheetWithSearch),
            null,
            BindingMode.OneWay,
            propertyChanged: OnContentViewChanged
        );

        public global::Xamarin.Forms.View ContentView
        {
            get => GetValue(ContentViewProperty) as global::Xamarin.Forms.View;
            set => SetValue(ContentViewProperty, value);
        }

        public static void OnContentViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BottomSheetWithSearch bottomSheet)
            {
                bottomSheet.OnContentViewChanged();
            }
        }

        /// <summary>
        /// Defaults to Full, which places the sheet without enabling dragging.
        /// </summary>
        public static readonly BindableProperty ScreenPortionProperty = BindableProperty.Create(
            nameof(ScreenPortion),
            typeof(ScreenPortion),
            typeof(BottomSheet),
            ScreenPortion.Full,
            BindingMode.OneWay
        );

        public ScreenPortion ScreenPortion
        {
            get => (ScreenPortion) GetValue(ScreenPortionProperty);
            set => SetValue(ScreenPortionProperty, value);
        }

        /// <summary>
        /// Read only in the constructor; there is no change callback, so later assignments do not
        /// restyle the button.
        /// </summary>
        public static readonly BindableProperty CloseButtonStyleProperty = BindableProperty.Create(
            nameof(CloseButtonStyle),
            typeof(Style),
            typeof(BottomSheetWithSearch)
        );

        public Style CloseButtonStyle
        {
            get => (Style) GetValue(CloseButtonStyleProperty);
            set => SetValue(CloseButtonStyleProperty, value);
        }

        public static readonly BindableProperty BottomSheetStyleProperty = BindableProperty.Create(
            nameof(BottomSheetStyle),
            typeof(Style),
            typeof(BottomSheetWithSearch)
        );

        public Style BottomSheetStyle
        {
            get => (Style) GetValue(BottomSheetStyleProperty);
            set => SetValue(BottomSheetStyleProperty, value);
        }

        /// <summary>
        /// Spacing used when positioning the scroll-more indicator.
        /// </summary>
        private static readonly double ContentViewBottomMargin = 30.0;

        /// <summary>
        /// InitializeComponent must run before any named element is touched. The drag handle and
        /// search bar start hidden until the first layout pass decides whether they apply.
        /// RaiseChild puts the close button above the other grid children.
        /// </summary>
        public BottomSheetWithSearch(ISearchable viewModelForContent)
        {
            _viewModelForContent = viewModelForContent;
            SystemPaddingSides = PaddingSide.Top;

            InitializeComponent();

            if (CloseButtonStyle != null)
            {
               closeButton.Style = CloseButtonStyle;
               boxView.Style = BottomSheetStyle;
            }

            dragHandle.IsVisible = false;
            searchBar.IsVisible = false;

            LayoutChanged += OnLayoutChanged;

            if (_viewModelForContent != null)
            {
                closeButton.Command = _viewModelForContent.CloseCommand;
            }

            Grid.RaiseChild(closeButton);

            base.Animation = new Rg.Plugins.Popup.Animations.FadeAnimation();
            IsAnimationEnabled = true;
        }

        /// <summary>
        /// Pushes this page onto the Rg.Plugins.Popup navigation stack.
        /// </summary>
        public async Task ShowAsync()
        {
            await PopupNavigation.Instance.PushAsync(this);
        }

        /// <summary>
        /// Pops the topmost popup, which is this sheet only while nothing else has been pushed
        /// above it.
        /// </summary>
        public Task CloseAsync()
        {
            return PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Removes the previous child before adding the new one, so the grid never holds two
        /// content views in row 2, column 0. A null ContentView just clears the slot.
        /// </summary>
        private void OnContentViewChanged()
        {
            if (_currentContentView != null)
            {
                Grid.Children.Remove(_currentContentView);

                _currentContentView = null;
            }

            if (ContentView != null)
            {
                _hasNewContentView = true;
                _currentContentView = ContentView;
                Grid.Children.Add(_currentContentView, 0, 2);
            }
        }

        /// <summary>
        /// Runs on every layout change. It places the sheet first, then records whether there is
        /// bottom system padding, so the margin step sees the current padding. ContentView must be
        /// set before layout, because its Height is read directly.
        /// </summary>
        private async void OnLayoutChanged(object sender, EventArgs e)
        {
            await SetModeToFullScreen();
            
            _hasValidSystemPadding = SystemPadding.Bottom > 0;
            SetContentViewBottomMargin();
        }

        /// <summary>
        /// Forwards each text change to SearchCommand only when the command exists and accepts the
        /// text; otherwise the text is ignored.
        /// </summary>
        private void OnSearchBarTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_viewModelForContent != null && _viewModelForContent.SearchCommand != null &&
                _viewModelForContent.SearchCommand.CanExecute(e.NewTextValue))
            {
                _viewModelForContent.SearchCommand.Execute(e.NewTextValue);
            }
        }

        private async void BottomSheetContent_TransitionToFullScreenMode(object sender, EventArgs e)
        {
            await TransitionToFullScreenMode();
        }

        /// <summary>
        /// Turns on system padding and computes an offset that leaves the content, its vertical
        /// margins, the larger top corner radius and the iOS bottom safe area just above the bottom
        /// system padding.
        /// </summary>
        private void SetModeToPopup()
        {
            HasSystemPadding = true;
            closeButton.IsVisible = false;
            dragHandle.IsVisible = false;

            dragHandleContainer.HeightRequest = 20;

            double topCornerMaxRadius = Math.Max(boxView.CornerRadius.TopLeft, boxView.CornerRadius.TopRight);
            double newY = Height - SystemPadding.Bottom
                          - (ContentView.Height + ContentView.Margin.VerticalThickness + topCornerMaxRadius +
                             On<iOS>().SafeAreaInsets().Bottom);
            Grid.TranslateTo(0, newY);
        }

        /// <summary>
        /// Example with Height 800, content 300 and handle container 20: contentX = 480 and
        /// _maxHeightFactor = 760/800 = 0.95. For OneThird, portionX = 528, so the grid moves to
        /// 528, and dragging is enabled because 480 &lt; 528. For Full, portionX = 40, so the grid
        /// moves to 480 and cannot be dragged. The relative height is (800 - 480 + 0 + 20)/800 =
        /// 0.425, and min(0.95, 0.425) gives 0.425.
        /// </summary>
        private async Task SetModeToFullScreen()
        {
            HasSystemPadding = false;
            closeButton.IsVisible = _viewModelForContent?.CloseCommand != null;
            searchBar.IsVisible = _viewModelForContent?.SearchCommand != null;

            double contentX = Height - ContentView.Height - dragHandleContainer.HeightRequest;
            // Keeps at least 40 units of screen uncovered at the top.
            _maxHeightFactor = (Height - 40) / Height;

            double portionX;
            switch (ScreenPortion)
            {
                case ScreenPortion.OneThird:
                    portionX = 0.66 * Height;
                    _isDragable = true;
                    break;
                case ScreenPortion.TwoThirds:
                    portionX = 0.33 * Height;
                    _isDragable = true;
                    break;
                case ScreenPortion.Full:
                    portionX = (1 - _maxHeightFactor) * Height;
                    _isDragable = false;
                    break;
                default:
                    portionX = (1 - _maxHeightFactor) * Height;
                    _isDragable = false;
                    break;
            }

            // The larger offset wins, so content shorter than the portion is shown fully and never
            // leaves empty space below it.
            await Grid.TranslateTo(0, Math.Max(contentX, portionX));
            _newY = Grid.TranslationY;

            if (_isDragable && contentX < portionX)
            {
                EnableDragBehaviour();
            }

            double relativeContentHeight = (Height - contentX + On<iOS>().SafeAreaInsets().Bottom +
                                            dragHandleContainer.HeightRequest) / Height;
            _relativeScreenHeightFactor = Math.Min(_maxHeightFactor, relativeContentHeight);
        }

        private async void OnDragSheetTapped(object sender, EventArgs e)
        {
            await TransitionToFullScreenMode();
        }

        /// <summary>
        /// Started hides the indicator. Running moves the sheet. Completed stores the new resting
        /// offset, which the next gesture builds on. Any other status throws.
        /// </summary>
        private async void OnDragSheetPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    await HideBouncyScrollMore();
                    break;
                case GestureStatus.Running:
                    // On Android the delta is added to the live translation; elsewhere it is added
                    // to the offset stored at the end of the last gesture.
                    double inOriginalPosition = Device.RuntimePlatform == Device.Android ? Grid.TranslationY : _newY;
                    double newY = e.TotalY + inOriginalPosition;
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        e = new PanUpdatedEventArgs(e.StatusType, e.GestureId, 0, newY);
                        newY = e.TotalY;
                    }


                    // Converts the offset to the covered share of the screen. Example: Height 800,
                    // base 528, TotalY -100 gives newY 428 and position 0.465. That is above a
                    // factor of 0.425, so the sheet is clamped to TranslationY 460.
                    double newScreenPosition = (Height - newY) / Height;
                    if (newScreenPosition <= _relativeScreenHeightFactor)
                    {
                        TranslateBasedOnPosition(newScreenPosition);
                    }
                    else
                    {
                        TranslateBasedOnPosition(_relativeScreenHeightFactor);
                    }

                    break;
                case GestureStatus.Completed:
                    _newY = Grid.TranslationY;
                    break;
                case GestureStatus.Canceled:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Does nothing beyond hiding the indicator until a layout pass has set the height factor.
        /// With a factor of 0.425 and Height 800, it animates to 460. The search bar is reset to
        /// opacity 0 and then faded in, but only when SearchCommand exists.
        /// </summary>
        private async Task TransitionToFullScreenMode()
        {
            await HideBouncyScrollMore();

            if (_relativeScreenHeightFactor == 0)
            {
                return;
            }

            double inOriginalPosition = Height * (1 - _relativeScreenHeightFactor);
            await Task.WhenAll(Grid.TranslateTo(0, inOriginalPosition));
            _newY = Grid.TranslationY;

            var isSearchableList = _viewModelForContent?.SearchCommand != null;

            if (Device.RuntimePlatform == Device.Android)
            {
                Grid.HeightRequest = 72;
            }
            
            searchBar.Opacity = 0;
            searchBar.IsVisible = isSearchableList;
            await Task.WhenAny(searchBar.FadeTo(1.0));
        }

        /// <summary>
        /// Applies only once per new content view, and only when the device reports bottom padding.
        /// A content view with a non-zero bottom margin keeps its margin, and its flag stays set,
        /// so later layouts check it again.
        /// </summary>
        private void SetContentViewBottomMargin()
        {
            if (_hasNewContentView && _hasValidSystemPadding)
            {
                // Treats margins under 0.01 as zero, to avoid comparing doubles exactly.
                if (Math.Abs(ContentView.Margin.Bottom) < 0.01)
                {
                    Thickness newMargin = new Thickness(ContentView.Margin.Left, ContentView.Margin.Top,
                        ContentView.Margin.Right, dragHandleContainer.HeightRequest);
                    ContentView.Margin = newMargin;
                    _hasNewContentView = false;
                }
            }
        }

        /// <summary>
        /// Maps a covered fraction to a translation; for example, 0.425 of 800 gives 460.
        /// </summary>
        private void TranslateBasedOnPosition(double newPosition)
        {
            double inOriginalPosition = Height * (1 - newPosition);
            Grid.TranslationY = inOriginalPosition;
        }

        /// <summary>
        /// Stays 1.0 until SetModeToFullScreen first computes it.
        /// </summary>
        private double _maxHeightFactor = 1.0;

        /// <summary>
        /// Places the indicator above the visible top of the sheet, subtracting the search bar,
        /// margins, the handle, the 60-unit bounce range and the iOS safe area. It then bounces
        /// five times between that point and 60 units lower, 500 ms each way, and hides it.
        /// </summary>
        private async Task AnimateBouncyScrollMore()
        {
            Grid.RaiseChild(moreScrollImage);
            moreScrollImage.IsVisible = true;
            
            var marginAboveGrid = _isDragable ? dragHandleContainer.Height : ContentViewBottomMargin;;
            double moreScrollY =
                Height - _newY 
                       - 60
                       - searchBar.Height
                       - marginAboveGrid
                       - moreScrollImage.Height
                       - dragHandleContainer.HeightRequest
                       - ContentViewBottomMargin
                       - On<iOS>().SafeAreaInsets().Bottom;
            
            moreScrollImage.TranslationY = moreScrollY;

            for (var i = 0; i < 5; i++)
            {
                await moreScrollImage.TranslateTo(0, moreScrollY, 500, Easing.CubicOut);
                await moreScrollImage.TranslateTo(0, moreScrollY + 60, 500, Easing.CubicIn);
            }

            await HideBouncyScrollMore();
        }

        /// <summary>
        /// Fades over 100 ms, then hides; does nothing when the indicator is already hidden, so
        /// each gesture can call it unconditionally.
        /// </summary>
        private async Task HideBouncyScrollMore()
        {
            if (moreScrollImage.IsVisible)
            {
                await moreScrollImage.FadeTo(0, 100, Easing.SpringIn);
                moreScrollImage.IsVisible = false;
            }
        }

        /// <summary>
        /// Layout changes can call this repeatedly. The recognizers and their handlers are created
        /// only once, and the Contains check keeps the pan recognizer from being attached twice.
        /// </summary>
        private void EnableDragBehaviour()
        {
            _isDragable = true;

            if (_dragSheetPanGestureRecognizer == null)
            {
                _dragSheetPanGestureRecognizer = new PanGestureRecognizer();
                _dragSheetPanGestureRecognizer.PanUpdated += OnDragSheetPanUpdated;
            }

            if (_dragSheetTapGestureRecognizer == null)
            {
                _dragSheetTapGestureRecognizer = new TapGestureRecognizer();
                _dragSheetTapGestureRecognizer.Tapped += OnDragSheetTapped;
            }

            dragHandle.IsVisible = true;
            dragHandle.HeightRequest = 45;
            if (!dragHandleContainer.GestureRecognizers.Contains(_dragSheetPanGestureRecognizer))
            {
                dragHandleContainer.GestureRecognizers.Add(_dragSheetPanGestureRecognizer);
            }
        }
    }
}
