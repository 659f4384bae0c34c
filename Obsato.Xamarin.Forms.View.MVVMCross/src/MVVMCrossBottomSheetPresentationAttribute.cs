using MvvmCross.Presenters.Attributes;

namespace Obsato.Xamarin.Forms.View.MVVMCross
{
    /// <summary>
    /// Put on a content view (MvxContentView&lt;TViewModel&gt;) to show it in a bottom sheet that pops
    /// up over the current page. ExtendedForPopupSharedViewPresenter shows and closes it.
    /// </summary>
    public class MVVMCrossBottomSheetPresentationAttribute : MvxBasePresentationAttribute
    {
    }
}
