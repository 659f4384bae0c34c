/*
 * Plain holder with two settable strings, a group identifier and a collection URL, with no checks
 * on either.
 */
namespace LorvoVio.ViewModel.Customisation
{
    public class AppDynamicsAnalyticIdentifiers
    {
        public string MobileGroupdIdentifier { get; set; }
        public string CollectionURL { get; set; }
    }
}
