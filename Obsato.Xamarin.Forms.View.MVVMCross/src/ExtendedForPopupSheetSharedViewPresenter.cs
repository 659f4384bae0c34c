using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.MVVMCross
{
    /// <summary>
    /// Shows the views marked [MVVMCrossPopupSheetPresentation] in a popup over the current page,
    /// as the bottom-sheet presenter shows its views.
    /// </summary>
    public class ExtendedForPopupSheetSharedViewPresenter : ExtendedForPopupSharedViewPresenter
    {
        protected override Type PresentationAttributeType => typeof(MVVMCrossPopupSheetPresentationAttribute);

        protected override PopupPage CreatePopupPage(ContentView view)
        {
            return new PopupPage { Content = view };
        }
    }
}
