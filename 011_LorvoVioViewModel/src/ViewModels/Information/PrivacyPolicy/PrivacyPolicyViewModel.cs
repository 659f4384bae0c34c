using LorvoVio.Model;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.PrivacyPolicy
{
    /// <summary>
    /// The bank's privacy policy, shown from its address.
    /// </summary>
    public class PrivacyPolicyViewModel : MvxViewModel
    {
        public string URL { get; } = StateModel.Application.GetPrivacyPolicyURL();
    }
}
