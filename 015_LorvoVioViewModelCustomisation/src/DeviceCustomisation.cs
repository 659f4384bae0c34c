/*
 * Plain holder for a settable store URL string and a flag for allowing screenshots, with no
 * validation.
 */
namespace LorvoVio.ViewModel.Customisation
{
    public class DeviceCustomisation
    {
        public string StoreURL { get; set; }
        public bool AllowScreenshots { get; set; }
    }
}
