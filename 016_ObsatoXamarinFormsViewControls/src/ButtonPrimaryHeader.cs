/*
 * A Button subclass with no added behavior; only its type differs.
 */
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public class ButtonPrimaryHeader : Button
    {
        public ButtonPrimaryHeader()
        {
        }
    }
}
