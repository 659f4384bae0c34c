using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// The entry inside the form inputs. Adds nothing to Entry; as a separate type it gets the
    /// platform's form-input look from its own renderer.
    /// </summary>
    public class FormInputEntry : Entry
    {
    }
}
