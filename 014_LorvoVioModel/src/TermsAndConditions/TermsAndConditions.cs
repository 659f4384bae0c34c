/*
 * A plain holder for a URL string, which any caller can set.
 */
namespace LorvoVio.Model.TermsAndConditions
{
    public class TermsAndConditions
    {
        #region Public Properties
        public string Url { get; set; }
        #endregion
    }
}
