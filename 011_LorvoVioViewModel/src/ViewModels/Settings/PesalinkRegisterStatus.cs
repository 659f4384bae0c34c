/*
 * Pesalink registration states; NotSet is zero, so it is the default value.
 */
namespace LorvoVio.ViewModel.ViewModels.Settings
{
    public enum PesalinkRegisterStatus
    {
        NotSet, CanRegister, CanDeregister
    }
}
