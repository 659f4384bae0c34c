/*
 * Draws a check box with SkiaSharp next to an inner Label and keeps its checked state in a two-way
 * bindable property. A tap anywhere on the view flips IsChecked. The property-changed callback
 * then repaints the canvas and raises CheckedChanged, so the same path runs whether the change
 * comes from a tap, from code or from a binding. Text, FormattedText and IsError are passed on to
 * the inner Label, and IsError swaps the label style looked up in the application resources.
 * Drawing sizes are worked out from the display density once, in the constructor.
 */
using System;

using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Color = Xamarin.Forms.Color;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class CheckBox : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox), null, propertyChanged: OnLabelChanged);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        private static void OnLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CheckBox control)
            {
                // A null value clears the Label text rather than throwing.
                control.Label.Text = newValue?.ToString();
            }
        }

        /// <summary>
        /// Text with spans of their own look (e.g. a link) for the inner Label, in place of Text.
        /// </summary>
        public static readonly BindableProperty FormattedTextProperty =
            BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(CheckBox), null, propertyChanged: OnFormattedTextChanged);

        public FormattedString FormattedText
        {
            get => (FormattedString)GetValue(FormattedTextProperty);
            set => SetValue(FormattedTextProperty, value);
        }

        private static void OnFormattedTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CheckBox control)
            {
                control.Label.FormattedText = (FormattedString)newValue;
            }
        }

        /// <summary>
        /// This colour is used for the outline and for the checked fill. It has no change callback,
        /// so a new value only appears at the next repaint.
        /// </summary>
        public static readonly BindableProperty CheckBoxColorProperty =
            BindableProperty.Create(nameof(CheckBoxColor), typeof(Color), typeof(CheckBox), Color.Black, BindingMode.OneWay);

        public Color CheckBoxColor
        {
            get => (Color)GetValue(CheckBoxColorProperty);
            set => SetValue(CheckBoxColorProperty, value);
        }

        /// <summary>
        /// The binding is TwoWay, so a tap that flips the value is written back to a bound source.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        private static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CheckBox control)
            {
                // Bindable properties call this callback only when the value actually changes, so
                // CheckedChanged fires once per flip, after the repaint has been requested.
                control.Canvas.InvalidateSurface();
                control.CheckedChanged?.Invoke(control, EventArgs.Empty);
            }
        }

        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError), typeof(bool), typeof(CheckBox), false, BindingMode.OneWay, propertyChanged: OnIsErrorChanged);

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        private static void OnIsErrorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CheckBox control)
            {
                // The style key is built from the runtime type name: here it is CheckBoxLabelError
                // or CheckBoxLabel, and a subclass looks up keys under its own name.
                string errorStyle = (bool)newValue ? control.GetType().Name + "LabelError" : control.GetType().Name + "Label";

                // If the key is missing, the Label keeps its current style.
                if (Application.Current.Resources.TryGetValue(errorStyle, out object style))
                {
                    control.Label.Style = style as Style;
                }
            }
        }

        public CheckBox ()
		{
            InitializeComponent();

            // This is the same key as the non-error case in OnIsErrorChanged, so the starting look
            // matches IsError being false.
            var label = GetType().Name + "Label";

            if (Application.Current.Resources.TryGetValue(label, out object lblStyle))
            {
                Label.Style = lblStyle as Style;
            }

            // A resource keyed CheckBox styles the whole view. This cast throws if that resource
            // is not a Style, while the label lookup above just yields null.
            if (Application.Current.Resources.TryGetValue("CheckBox", out object checkBoxStyle))
            {
                Style = (Style)checkBoxStyle;
            }

            Canvas.PaintSurface += OnPaintSurface;

            // Density converts the drawing sizes to pixels. At density 3 the border is 6 pixels
            // wide, while the corner radius stays 8 pixels at any density.
            _scaling = (float)DeviceDisplay.MainDisplayInfo.Density;
            _scaledBorderWidth = 2 * _scaling;
            _scaledBorderRadius = 8;

            // The recognizer sits on the whole ContentView, so a tap on the label also toggles the
            // box.
            var tap = new TapGestureRecognizer();
            GestureRecognizers.Add(tap);
            tap.Tapped += OnTapped;
            }

        public event EventHandler CheckedChanged;

        private readonly float _scaling;
        private readonly float _scaledBorderWidth;
        private readonly float _scaledBorderRadius;

        void OnPaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            var info = e.Info;
            var canvas = e.Surface.Canvas;

            using (var strokePaint = new SkiaSharp.SKPaint
            {
                IsAntialias = true,
                IsStroke = true,
                Style = SkiaSharp.SKPaintStyle.Stroke,
                StrokeWidth = _scaledBorderWidth,
                Color = CheckBoxColor.ToSKColor()
            })
            {
                // The surface is cleared first because each repaint draws only one of the two
                // states.
                canvas.Clear();

                var fillPaint = new SkiaSharp.SKPaint
                {
                    IsAntialias = true,
                    Style = SkiaSharp.SKPaintStyle.Fill,
                    StrokeWidth = 0,
                    Color = CheckBoxColor.ToSKColor()
                };

                var checkPaint = new SkiaSharp.SKPaint
                {
                    IsAntialias = true,
                    IsStroke = true,
                    Style = SkiaSharp.SKPaintStyle.Stroke,
                    StrokeWidth = _scaledBorderWidth,
                    Color = Color.White.ToSKColor(),
                    StrokeJoin = SkiaSharp.SKStrokeJoin.Round,
                    StrokeCap = SkiaSharp.SKStrokeCap.Round
                };

                if (IsChecked)
                {
                    // The rectangle starts half a border width in, so the stroke stays inside the
                    // surface. The same rectangle is filled here and outlined in the unchecked
                    // branch.
                    canvas.DrawRoundRect(new SkiaSharp.SKRoundRect(new SkiaSharp.SKRect(_scaledBorderWidth / 2, _scaledBorderWidth / 2, info.Width - _scaledBorderWidth, info.Height - _scaledBorderWidth), _scaledBorderRadius, _scaledBorderRadius), fillPaint);

                    // Worked example at density 2 on a 60-pixel-wide surface: border 4,
                    // checkOffset 11, offset 15 and size 30. That gives p1 (12, 36), p2 (32, 56)
                    // and p3 (58, 28).
                    float checkOffset = 5.5f * _scaling;
                    float offset = _scaledBorderWidth + checkOffset;
                    float size = info.Width - 2 * offset;

                    // The check is two white round-capped strokes, from p1 down to p2 and then up
                    // to p3. The points follow the surface width through size, not its height.
                    SkiaSharp.SKPoint p1 = new SkiaSharp.SKPoint(_scaling * 6, size + 3 * _scaling);
                    SkiaSharp.SKPoint p2 = new SkiaSharp.SKPoint(size + _scaling, (2 * size - 2 * _scaling));
                    SkiaSharp.SKPoint p3 = new SkiaSharp.SKPoint(2 * size - _scaling, size - _scaling);

                    canvas.DrawLine(p1, p2, checkPaint);
                    canvas.DrawLine(p2, p3, checkPaint);
                }
                else
                {
                    canvas.DrawRoundRect(new SkiaSharp.SKRoundRect(new SkiaSharp.SKRect(_scaledBorderWidth / 2, _scaledBorderWidth / 2, info.Width - _scaledBorderWidth, info.Height - _scaledBorderWidth), _scaledBorderRadius, _scaledBorderRadius), strokePaint);
                }
            }
        }

        void OnTapped(object sender, EventArgs e)
        {
            // This goes through the property setter, so OnIsCheckedChanged does the repaint and
            // raises the event.
            IsChecked = !IsChecked;
        }
    }
}
