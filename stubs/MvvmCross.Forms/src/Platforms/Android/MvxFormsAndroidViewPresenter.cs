// Stand-in for MvvmCross.Forms' Android presenter (MvvmCross.Forms, monoandroid build), written
// from the project's callers: the platform presenter, which hands Forms pages to the Forms page
// presenter.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using Xamarin.Forms;

namespace MvvmCross.Forms.Platforms.Android.Presenters
{
    /// <summary>
    /// Owns the attribute actions; the Forms page presenter registers its own among them, and
    /// decides the presentation of pages that carry no attribute and the presentation hints.
    /// </summary>
    public class MvxFormsAndroidViewPresenter : MvxAndroidViewPresenter, IMvxFormsViewPresenter
    {
        public MvxFormsAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies, Application formsApplication)
            : base(androidViewAssemblies)
        {
            FormsApplication = formsApplication;
        }

        public Application FormsApplication { get; set; }

        /// <summary>Setup sets it right after creating this presenter, before anything is shown.</summary>
        public virtual IMvxFormsPagePresenter FormsPagePresenter { get; set; }

        private IMvxFormsPagePresenter PagePresenter =>
            FormsPagePresenter ?? throw new InvalidOperationException("The Forms page presenter is not set.");

        public override void RegisterAttributeTypes()
        {
            base.RegisterAttributeTypes();
            PagePresenter.RegisterAttributeTypes();
        }

        public override MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
        {
            return PagePresenter.CreatePresentationAttribute(viewModelType, viewType);
        }

        public override Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            return PagePresenter.ChangePresentation(hint);
        }
    }
}
