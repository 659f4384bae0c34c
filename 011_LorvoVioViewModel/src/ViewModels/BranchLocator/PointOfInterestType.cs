/*
 * Kinds of point of interest; NotAvailable is zero, so it is the default value.
 */
namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    public enum PointOfInterestType
    {
        NotAvailable,
        ATM,
        Branch
    }
}
