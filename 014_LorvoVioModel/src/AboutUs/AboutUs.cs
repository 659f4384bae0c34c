/*
 * Holds the About Us text as one settable string for display.
 */
namespace LorvoVio.Model.AboutUs
{
    public class AboutUs
    {
        public string Content { get; set; }
    }
}
