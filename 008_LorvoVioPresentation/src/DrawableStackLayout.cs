/*
 * StackLayout with an assignable OnDrawing callback whose handler receives an Action<byte[]>.
 */
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation
{
    public class DrawableStackLayout : StackLayout
    {
        public delegate void DrawImageHandler(Action<byte[]> action);
        public DrawImageHandler OnDrawing;
    }
}
