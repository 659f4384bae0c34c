using System;
using System.IO;
using LorvoVio.Droid;
using LorvoVio.Presentation;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DrawableStackLayout), typeof(DrawableStackLayoutRenderer))]
namespace LorvoVio.Droid
{
    /// <summary>
    /// Lets a DrawableStackLayout capture itself: its OnDrawing draws the layout's native view
    /// into a bitmap and hands the picture, as PNG bytes, to the callback.
    /// </summary>
    public class DrawableStackLayoutRenderer : VisualElementRenderer<DrawableStackLayout>
    {
        public DrawableStackLayoutRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DrawableStackLayout> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                e.NewElement.OnDrawing = Capture;
            }
        }

        private void Capture(Action<byte[]> action)
        {
            // A layout that is not shown has no size to draw, so the callback is not called.
            if (Width == 0 || Height == 0)
            {
                return;
            }
            using (var bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888))
            using (var stream = new MemoryStream())
            {
                Draw(new Canvas(bitmap));
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                action(stream.ToArray());
            }
        }
    }
}
