using System.Collections.Generic;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedSwiftCodeSelector
{
    /// <summary>
    /// The SWIFT codes the selector offers; it closes with the chosen one, or null when
    /// dismissed.
    /// </summary>
    public class ParameterSharedSwiftCodeSelector
    {
        public List<ListItemSwiftCode> SwiftCodes { get; set; }
    }
}
