/*
 * Draws one rounded-rectangle stroke across the whole canvas, its colour picked from IsEnabled and
 * two flags that the owning form input sets. Each setter, and any change of IsEnabled, calls
 * InvalidateSurface, so the next PaintSurface redraws with the state current at that time. Width,
 * error and focus can be set in any order, because painting reads them only when it runs.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// The border drawn around a bordered row of a form input: red in error, dark while focused,
    /// grey otherwise and light grey when disabled. Taps pass through it to the input.
    /// </summary>
    internal sealed class FormInputSkiaCanvas : SKCanvasView
    {
        private static readonly SKColor ErrorColor = new SKColor(0xD3, 0x2F, 0x2F);
        private static readonly SKColor FocusedColor = new SKColor(0x21, 0x21, 0x21);
        private static readonly SKColor NormalColor = new SKColor(0x9E, 0x9E, 0x9E);
        private static readonly SKColor DisabledColor = new SKColor(0xE0, 0xE0, 0xE0);
        private const float CornerRadius = 8;

        private float _borderWidth = 1;
        private bool _isError;
        private bool _isFormInputFocused;

        internal FormInputSkiaCanvas()
        {
            InputTransparent = true;
            // This handler is the only place the canvas draws; without it the view stays blank
            // whatever its flags say.
            PaintSurface += OnPaintSurface;
        }

        internal float BorderWidth
        {
            get => _borderWidth;
            set
            {
                _borderWidth = value;
                InvalidateSurface();
            }
        }

        internal bool IsError
        {
            get => _isError;
            set
            {
                _isError = value;
                InvalidateSurface();
            }
        }

        internal bool IsFormInputFocused
        {
            get => _isFormInputFocused;
            set
            {
                _isFormInputFocused = value;
                InvalidateSurface();
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // IsEnabled belongs to the base view and has no setter here, so its change is caught
            // here to repaint in the disabled colour.
            if (propertyName == nameof(IsEnabled))
            {
                InvalidateSurface();
            }
        }

        private void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var canvas = e.Surface.Canvas;
            // Clearing wipes the last frame, so a thinner or recoloured border leaves no trace of
            // the previous one.
            canvas.Clear();

            // Disabled wins over error, and error wins over focus: a disabled input in error is
            // drawn light grey, and a focused input in error is drawn red.
            using (var paint = new SKPaint
            {
                IsAntialias = true,
                Style = SKPaintStyle.Stroke,
                StrokeWidth = _borderWidth,
                Color = !IsEnabled ? DisabledColor : _isError ? ErrorColor : _isFormInputFocused ? FocusedColor : NormalColor
            })
            {
                // Inset by half the stroke, so the whole line falls inside the canvas.
                var inset = _borderWidth / 2;
                // For a 200 by 48 pixel surface and a width of 1, the inset is 0.5 and the
                // rectangle runs from (0.5, 0.5) to (199.5, 47.5); sizes and radius are in surface
                // pixels.
                canvas.DrawRoundRect(new SKRoundRect(new SKRect(inset, inset, e.Info.Width - inset, e.Info.Height - inset), CornerRadius, CornerRadius), paint);
            }
        }
    }
}
