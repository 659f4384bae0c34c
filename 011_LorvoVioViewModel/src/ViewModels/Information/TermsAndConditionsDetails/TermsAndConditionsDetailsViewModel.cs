using LorvoVio.Model;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.TermsAndConditionsDetails
{
    /// <summary>
    /// The bank's terms document, shown from its address.
    /// </summary>
    public class TermsAndConditionsDetailsViewModel : MvxViewModel
    {
        public string TermsAndCondtionURL { get; } = StateModel.Application.GetTermsAndConditions();
    }
}
