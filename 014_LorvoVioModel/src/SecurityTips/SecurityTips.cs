/*
 * A plain holder for a title and its tips text, which any caller can set.
 */
namespace LorvoVio.Model.SecurityTips
{
    public class SecurityTips
    {
        #region Public properties
        public string Title { get; set; }

        public string Tips { get; set; }

        #endregion
    }
}
