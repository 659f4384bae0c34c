/*
 * Android Forms presenter that adds popup and bottom-sheet handling on top of the standard
 * MvvmCross presentation attributes, and makes bottom-sheet presentation the default for views.
 */
using System.Collections.Generic;
using System.Reflection;
using MvvmCross.Forms.Platforms.Android.Presenters;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;

namespace Obsato.Xamarin.Forms.View.MVVMCross.Android
{
    public class ExtendedForPopupViewPresenter : MvxFormsAndroidViewPresenter
    {
        public ExtendedForPopupViewPresenter(IEnumerable<Assembly> androidViewAssemblies, Application formsApplication)
            : base(androidViewAssemblies, formsApplication)
        {
        }

        public override void RegisterAttributeTypes()
        {
            // The base registrations run first. Each shared presenter then adds its own
            // attribute-to-action entries to the same dictionary.
            base.RegisterAttributeTypes();

            var extendedForPopupSharedViewPresenter = new ExtendedForPopupSharedViewPresenter();
            extendedForPopupSharedViewPresenter.RegisterAttributeTypes(AttributeTypesToActionsDictionary);

            var extendedForPopupSheetSharedViewPresenter = new ExtendedForPopupSheetSharedViewPresenter();
            extendedForPopupSheetSharedViewPresenter.RegisterAttributeTypes(AttributeTypesToActionsDictionary);
        }

        public override MvxBasePresentationAttribute CreatePresentationAttribute(System.Type viewModelType,
                                                                                 System.Type viewType)
        {
            // Both type arguments are ignored, so every attribute this method returns is a
            // bottom-sheet attribute, whatever the view model or view.
            return new MVVMCrossBottomSheetPresentationAttribute();
        }
    }
}
