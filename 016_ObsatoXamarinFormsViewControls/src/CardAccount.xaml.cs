/*
 * Renders a card or account tile whose labels, styles, balance and notification badge are driven
 * by bindable properties, and which can hide the balance behind an animated box. Each property's
 * change callback casts the bindable to CardAccount and then either writes straight to a named
 * child view or calls a Process method. Default styles come from application resources when the
 * control is built. The first LayoutChildren pass records the box width and the balance height and
 * creates the box. Every pass then recomputes the box's left and right positions, which
 * ProcessIsBalanceVisibleChanged needs before it will animate anything.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Point = Xamarin.Forms.Point;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class CardAccount : ContentView
    {
        /// <summary>
        /// Set after the first layout pass, so the box width and balance size are taken only once
        /// and are not re-measured when later visibility changes alter the layout.
        /// </summary>
        private bool _haveMeasuredChildren;
        /// <summary>
        /// Box laid over the balance to hide it. It stays null until the first LayoutChildren call
        /// creates it, so any code that touches it before then must check for null.
        /// </summary>
        private BoxView _obfuscationView;
        /// <summary>
        /// Size of the balance label, measured on the first layout; its requested height becomes
        /// the box height.
        /// </summary>
        private SizeRequest _balanceSize;
        /// <summary>
        /// The box width is fixed at three fifths of the container width on the first layout. The
        /// two X values are where the box sits when hiding (left) and when showing (right), and
        /// they are recomputed on every layout.
        /// </summary>
        private double _obfuscationWidth, _leftObfuscationX, _rightObfuscationX;

        #region Properties

        /// <summary>
        /// Each property below has a change callback that pushes the new value into the matching
        /// child view declared in the XAML.
        /// </summary>
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(CardAccount),
            propertyChanged: OnNameChanged);

        public static readonly BindableProperty NameStyleProperty = BindableProperty.Create(nameof(NameStyle), typeof(Style), typeof(CardAccount), 
            propertyChanged: OnNameStyleChanged);

        public static readonly BindableProperty NotificationProperty = BindableProperty.Create(nameof(Notification), typeof(string), typeof(CardAccount),
            propertyChanged: OnNotificationChanged);

        public static readonly BindableProperty NotificationTextStyleProperty = BindableProperty.Create(nameof(NotificationTextStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnNotificationTextStyleChanged);

        public static readonly BindableProperty NumberProperty = BindableProperty.Create(nameof(Number), typeof(string), typeof(CardAccount),
            propertyChanged: OnNumberChanged);

        public static readonly BindableProperty NumberStyleProperty = BindableProperty.Create(nameof(NumberStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnNumberStyleChanged);

        public static readonly BindableProperty BalanceProperty = BindableProperty.Create(nameof(Balance), typeof(Money), typeof(CardAccount),
            propertyChanged: OnBalanceChanged);

        public static readonly BindableProperty BalanceStyleProperty = BindableProperty.Create(nameof(BalanceStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnBalanceStyleChanged);

        public static readonly BindableProperty BalanceTypeProperty = BindableProperty.Create(nameof(BalanceType), typeof(string), typeof(CardAccount),
            propertyChanged: OnBalanceTypeChanged);

        public static readonly BindableProperty BalanceTypeStyleProperty = BindableProperty.Create(nameof(BalanceTypeStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnBalanceTypeStyleChanged);

        public static readonly BindableProperty CurrencyStyleProperty = BindableProperty.Create(nameof(CurrencyStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnCurrencyStyleChanged);

        /// <summary>
        /// Defaults to true and binds two-way, so the shown or hidden state can be flipped by the
        /// control and read back by a view model. Its callback animates the change.
        /// </summary>
        public static readonly BindableProperty IsBalanceVisibleProperty = BindableProperty.Create(nameof(IsBalanceVisible), typeof(bool), typeof(CardAccount), defaultValue: true, BindingMode.TwoWay,
            propertyChanged: OnIsBalanceVisibleChanged);

        /// <summary>
        /// Its callback restyles the box only once the box exists. Before the first layout, the box
        /// picks up this style when it is created.
        /// </summary>
        public static readonly BindableProperty BalanceHideStyleProperty = BindableProperty.Create(nameof(BalanceHideStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnBalanceHideColorChanged);

        public static readonly BindableProperty FrameStyleProperty = BindableProperty.Create(nameof(FrameStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnFrameStyleChanged);

        public static readonly BindableProperty NotificationFrameStyleProperty = BindableProperty.Create(nameof(NotificationFrameStyle), typeof(Style), typeof(CardAccount),
            propertyChanged: OnNotificationFrameStyleChanged);

        /// <summary>
        /// The display name of the card or account
        /// </summary>
        public string Name
        {
            get => (string) GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        /// <summary>
        /// The style of the display name of the card or account
        /// </summary>
        public Style NameStyle
        {
            get => (Style) GetValue(NameStyleProperty);
            set => SetValue(NameStyleProperty, value);
        }

        /// <summary>
        /// Notification that may appear on the card e.g. Gold, Platinum
        /// </summary>
        public string Notification
        {
            get => (string) GetValue(NotificationProperty);
            set => SetValue(NotificationProperty, value);
        }
        /// <summary>
        /// The notification style on the card
        /// </summary>
        public Style NotificationTextStyle
        {
            get => (Style) GetValue(NotificationTextStyleProperty);
            set => SetValue(NotificationTextStyleProperty, value);
        }

        /// <summary>
        /// The number of the card or account
        /// </summary>
        public string Number
        {
            get => (string) GetValue(NumberProperty);
            set => SetValue(NumberProperty, value);
        }

        /// <summary>
        /// The style of the number of the card or account
        /// </summary>
        public Style NumberStyle
        {
            get => (Style) GetValue(NumberStyleProperty);
            set => SetValue(NumberStyleProperty, value);
        }

        /// <summary>
        /// The balance of the card or account
        /// </summary>
        public Money Balance
        {
            get => (Money) GetValue(BalanceProperty);
            set => SetValue(BalanceProperty, value);
        }

        /// <summary>
        /// The style of the balance of the card or account
        /// </summary>
        public Style BalanceStyle
        {
            get => (Style) GetValue(BalanceStyleProperty);
            set => SetValue(BalanceStyleProperty, value);
        }
        /// <summary>
        /// The style of the view used to obfuscate the value of the balance
        /// </summary>
        public Style BalanceHideStyle
        {
            get => (Style) GetValue(BalanceHideStyleProperty);
            set => SetValue(BalanceHideStyleProperty, value);
        }

        /// <summary>
        /// Text shown in the balanceType label; its style comes from BalanceTypeStyle or the
        /// resource default.
        /// </summary>
        public string BalanceType
        {
            get => (string) GetValue(BalanceTypeProperty);
            set => SetValue(BalanceTypeProperty, value);
        }

        public Style BalanceTypeStyle
        {
            get => (Style) GetValue(BalanceTypeStyleProperty);
            set => SetValue(BalanceTypeStyleProperty, value);
        }

        public Style CurrencyStyle
        {
            get => (Style) GetValue(CurrencyStyleProperty);
            set => SetValue(CurrencyStyleProperty, value);
        }

        /// <summary>
        /// Set/Get the visibility status of the currency and balance (unobfuscated/obfuscated)
        /// </summary>
        public bool IsBalanceVisible
        {
            get => (bool) GetValue(IsBalanceVisibleProperty);
            set => SetValue(IsBalanceVisibleProperty, value);
        }

        public Style FrameStyle
        {
            get => (Style) GetValue(FrameStyleProperty);
            set => SetValue(FrameStyleProperty, value);
        }

        /// <summary>
        /// The style of the card notification frame
        /// </summary>
        public Style NotificationFrameStyle
        {
            get => (Style) GetValue(NotificationFrameStyleProperty);
            set => SetValue(NotificationFrameStyleProperty, value);
        }

        #endregion
        /// <summary>
        /// Builds the XAML tree and hides the notification frame until non-empty Notification text
        /// arrives. It then looks up default styles in Application.Current.Resources under keys
        /// made from the runtime type name plus a suffix, e.g. CardAccountName for the name label.
        /// A subclass therefore looks for keys with its own type name, and a resource that is not a
        /// Style gives a null Style through the as cast. Style properties set after construction
        /// replace these defaults.
        /// </summary>
        public CardAccount()
        {
            InitializeComponent();
            notificationFrame.IsVisible = false;

            //Populate default styles
            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Name", out var style))
            {
                name.Style = style as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Number", out var numberStyle))
            {
                number.Style = numberStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}BalanceType", out var balanceTypeStyle))
            {
                balanceType.Style = balanceTypeStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Currency", out var currencyStyle))
            {
                currency.Style = currencyStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Balance", out var balanceStyle))
            {
                balance.Style = balanceStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Notification", out var notificationStyle))
            {
                notification.Style = notificationStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}notificationFrame", out var notificationFrameStyle))
            {
                notificationFrame.Style = notificationFrameStyle as Style;
            }

            if (Application.Current.Resources.TryGetValue($@"{GetType().Name}Frame", out var frameStyle))
            {
                frame.Style = frameStyle as Style;
            }
        }

        /// <summary>
        /// Runs on every layout pass. Because LayoutTo is awaited, the opacity and name-width steps
        /// below run after the method has already returned to its caller.
        /// </summary>
        protected override async void LayoutChildren(double x, double y, double width, double height)
        {
            // The base layout runs first, so container and currencyBalance hold current Width and
            // X values for the sums below.
            base.LayoutChildren(x, y, width, height);

            if (!_haveMeasuredChildren)
            {
                // Taken once from the laid-out container; a 300 wide container, for example, gives
                // a 180 wide box. The balance label is measured in the same guarded step.
                _obfuscationWidth = container.Width * 3 / 5;
                
                //Measure children manually (so IsVisible changes at LayoutChildren don't recalculate wrong size)
                MeasureChildren(width, height);
                _haveMeasuredChildren = true;
            }

            // Width for a newly created box: zero when the balance shows, the full box width when
            // it is hidden.
            var balanceWidthWhenHidden = IsBalanceVisible ? 0 : _obfuscationWidth;
            // Created here rather than in the constructor because its height comes from the
            // balance size, which only exists after the first measurement.
            if (_obfuscationView == null)
            {
                _obfuscationView = new BoxView
                {
                    Style = BalanceHideStyle,
                    WidthRequest = balanceWidthWhenHidden,
                    HeightRequest = _balanceSize.Request.Height,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Fill,
                };
                // Placed in grid column 1, row 4, then raised to the top of the container's
                // children so it draws over its siblings.
                container.Children.Add(_obfuscationView, 1, 4);
                container.RaiseChild(_obfuscationView);
            }

            // After these two lines, the variable holds the gap between currencyBalance's right
            // edge and the container's right edge.
            var balanceWidth = currencyBalance.X + currencyBalance.Width;
            balanceWidth = container.Width - balanceWidth;

            // Worked example: a container of 300, a box of 180 and currencyBalance ending at 280
            // give a gap of 20. The hiding X is then 300 - 180 - 20 = 100 and the showing X is
            // 280, so the hidden box spans 100 to 280 and ends flush with the balance.
            _leftObfuscationX = container.Width - _obfuscationWidth - balanceWidth;
            _rightObfuscationX = container.Width - balanceWidth;

            // Moves the box to the position for the current state. The 1 ms LayoutTo makes the
            // move almost instant while still using the animation API.
            var balanceX = IsBalanceVisible ? _rightObfuscationX : _leftObfuscationX;
            await _obfuscationView.LayoutTo(new Rectangle(balanceX, _obfuscationView.Y, balanceWidthWhenHidden, _obfuscationView.Height), 1);
            // Opacities follow the state: an opaque box and transparent labels when hidden, the
            // reverse when shown. Layout therefore restores the right look even if a toggle
            // animation was skipped.
            var showContent = IsBalanceVisible ? 0 : 1;
            _obfuscationView.Opacity = showContent;
            balance.Opacity = IsBalanceVisible ? 1 : 0;
            currency.Opacity = IsBalanceVisible ? 1 : 0;

            // While the notification badge shows, the name is capped at the container width minus
            // the badge width minus 40, so the two do not overlap. The cap is not reset here when
            // the badge later hides.
            if (notificationFrame.IsVisible)
            {
                var nameMaxWidth = container.Width - notificationFrame.Width - 40;
                if (name.Width > nameMaxWidth)
                {
                    name.WidthRequest = nameMaxWidth;
                }
            }
        }

        /// <summary>
        /// Only the balance label is measured; the result feeds the box height in LayoutChildren.
        /// </summary>
        private void MeasureChildren(double widthConstraint, double heightConstraint)
        {
            _balanceSize = balance.Measure(widthConstraint, heightConstraint);
        }

        /// <summary>
        /// A null Balance clears both labels. Otherwise the currency label gets the symbol for
        /// Balance.Code, and the balance label gets the amount formatted for that code without a
        /// symbol.
        /// </summary>
        private void ProcessBalanceChanged()
        {
            if (Balance != null)
            {
                currency.Text = CurrencySymbols.GetFromCode(Balance.Code);
                balance.Text = CultureAwareFormatter.FormatCurrencyWithoutSymbol(Balance.Code, Balance.Amount);
            }
            else
            {
                currency.Text = string.Empty;
                balance.Text = string.Empty;
            }
        }

        /// <summary>
        /// Animates between the two states over 300 ms, with every fade and the box move started
        /// together. Task.WhenAll completes when the last of them finishes.
        /// </summary>
        private async Task ProcessIsBalanceVisibleChanged(bool makeBalanceVisible)
        {
            // The width is zero until the first layout sets it. A toggle made before then skips
            // the animation, and the next LayoutChildren pass applies the state directly.
            if (_obfuscationWidth == 0) return;

            // Showing: the box shrinks to zero width at the right X while fading out, and the
            // labels fade in, so the box appears to retract into the right edge.
            if (makeBalanceVisible)
            {
                await Task.WhenAll(new List<Task>
                {
                    balance.FadeTo(1, 300),
                    currency.FadeTo(1, 300),
                    _obfuscationView.LayoutTo(new Rectangle(_rightObfuscationX, _obfuscationView.Y, 0,
                        _obfuscationView.Height), 300, Easing.SinOut),
                    _obfuscationView.FadeTo(0, 300)
                });
            }
            else
            {
                // Hiding: the box fades in and moves from the right X to the left X while widening
                // to full width. Its right edge stays at the right X, so it grows leftward over
                // the balance while the labels fade out.
                await Task.WhenAll(new List<Task>
                {
                    _obfuscationView.FadeTo(1, 300),
                    _obfuscationView.LayoutTo(new Rectangle(_leftObfuscationX, _obfuscationView.Y,
                        _obfuscationWidth, _obfuscationView.Height), 300, Easing.SinOut),
                    balance.FadeTo(0, 300), currency.FadeTo(0, 300)
                });
            }
        }

        /// <summary>
        /// Applies the current BalanceHideStyle to an existing box; with no box yet, creation in
        /// LayoutChildren uses the same style.
        /// </summary>
        private void ProcessBalanceHideColorChanged()
        {
            if (_obfuscationView != null)
            {
                _obfuscationView.Style = BalanceHideStyle;
            }
        }
        
        /// <summary>
        /// Non-empty text fills the label and shows the badge. Null or empty text clears the label
        /// and hides the frame, so LayoutChildren stops applying the name width cap.
        /// </summary>
        private void ProcessNotificationChanged()
        {
            if (!string.IsNullOrEmpty(Notification))
            {
                notification.Text = Notification;
                notificationFrame.IsVisible = true;
            }
            else
            {
                notification.Text = string.Empty;
                notificationFrame.IsVisible = false;
            }
        }

        #region 

        /// <summary>
        /// Text callbacks like this one assign newValue?.ToString(), so a null value leaves the
        /// label with null text.
        /// </summary>
        private static void OnNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.name.Text = newValue?.ToString();
            }
        }

        /// <summary>
        /// Style callbacks like this one apply only a Style. A null value leaves the child's
        /// previous style in place, including any resource default set in the constructor.
        /// </summary>
        private static void OnNameStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.name.Style = style;
            }
        }

        /// <summary>
        /// Delegates, so the badge's visibility stays tied to whether the text is empty.
        /// </summary>
        private static void OnNotificationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.ProcessNotificationChanged();
            }
        }

        private static void OnNotificationTextStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.notification.Style = style;
            }
        }

        /// <summary>
        /// Same null handling as the name: a null number gives the label null text.
        /// </summary>
        private static void OnNumberChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.number.Text = newValue?.ToString();
            }
        }

        private static void OnNumberStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.number.Style = style;
            }
        }

        /// <summary>
        /// Delegates so that null and non-null balances are handled in one place with the currency
        /// lookup.
        /// </summary>
        private static void OnBalanceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.ProcessBalanceChanged();
            }
        }

        private static void OnBalanceStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.balance.Style = style;
            }
        }

        /// <summary>
        /// The balance type label follows the same null-to-null text rule as the other text
        /// callbacks.
        /// </summary>
        private static void OnBalanceTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.balanceType.Text = newValue?.ToString();
            }
        }

        private static void OnBalanceTypeStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.balanceType.Style = style;
            }
        }

        private static void OnCurrencyStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.currency.Style = style;
            }
        }

        /// <summary>
        /// Called by the property system on each change of IsBalanceVisible. The bool cast holds
        /// because the property is declared with type bool and a non-null default.
        /// </summary>
        private static async void OnIsBalanceVisibleChanged(
            BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                // Passes the new state rather than re-reading the property, so the animation
                // targets the value that triggered this call.
                await control.ProcessIsBalanceVisibleChanged((bool)newValue);
            }
        }

        /// <summary>
        /// Receives BalanceHideStyle changes and restyles the box through
        /// ProcessBalanceHideColorChanged, which ignores the call until the box exists.
        /// </summary>
        private static void OnBalanceHideColorChanged(
            BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                control.ProcessBalanceHideColorChanged();
            }
        }

        /// <summary>
        /// Restyles the outer frame; like the other style callbacks, a null value keeps the current
        /// style.
        /// </summary>
        private static void OnFrameStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.frame.Style = style;
            }
        }

        /// <summary>
        /// Restyles the badge frame, replacing any default from the notificationFrame resource key.
        /// </summary>
        private static void OnNotificationFrameStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CardAccount control)
            {
                if (newValue is Style style)
                    control.notificationFrame.Style = style;
            }
        }
        #endregion
    }
}
