namespace LorvoVio.ViewModels
{
    /// <summary>
    /// Marks a view model whose page gets a Close toolbar item; after the user confirms, the
    /// presenter returns to the accounts screen.
    /// </summary>
    public interface IViewModelCloseCommandAware
    {
    }
}
