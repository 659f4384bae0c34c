using MvvmCross.Presenters.Attributes;

namespace Obsato.Xamarin.Forms.View.MVVMCross
{
    /// <summary>
    /// Put on a content view (MvxContentView&lt;TViewModel&gt;) to show it in a popup over the current
    /// page. ExtendedForPopupSheetSharedViewPresenter shows and closes it.
    /// </summary>
    public class MVVMCrossPopupSheetPresentationAttribute : MvxBasePresentationAttribute
    {
    }
}
