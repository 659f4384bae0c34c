using System.Collections.Generic;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT
{
    /// <summary>
    /// What the SWIFT search needs: the countries to search in, and the field that receives the
    /// chosen bank as a ListItemBeneficiaryBank.
    /// </summary>
    public class ParameterSearchBankSWIFT
    {
        public List<Country> CountryList { get; }
        public FormField SelectedBank { get; }

        public ParameterSearchBankSWIFT(List<Country> countryList, FormField selectedBank)
        {
            CountryList = countryList;
            SelectedBank = selectedBank;
        }
    }
}
