using System.Collections.Generic;

namespace LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector
{
    /// <summary>
    /// The accounts the selector offers, under its title.
    /// </summary>
    public class ParameterCardAndAccountSelector
    {
        public string Title { get; set; }

        public List<ListItemAccount> Accounts { get; set; }
    }
}
