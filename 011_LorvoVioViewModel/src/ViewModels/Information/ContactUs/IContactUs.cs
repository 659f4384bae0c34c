/*
 * Contract with a single parameterless Execute method that returns nothing.
 */
namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    public interface IContactUs
    {
        void Execute();
    }
}
