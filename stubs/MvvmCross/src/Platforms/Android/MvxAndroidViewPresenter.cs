// Stand-in for MvvmCross's Android presenter (MvvmCross, monoandroid build), written from the
// project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;

namespace MvvmCross.Platforms.Android.Presenters
{
    /// <summary>The presenter of an Android app, which setup creates.</summary>
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>
    /// Shows view models through the actions registered for their views' presentation
    /// attributes. The app's views are all Forms pages, whose actions the Forms presenter
    /// registers; no native Android views (activities, fragments) are presented.
    /// </summary>
    public class MvxAndroidViewPresenter : MvxAttributeViewPresenter, IMvxAndroidViewPresenter
    {
        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            AndroidViewAssemblies = androidViewAssemblies;
        }

        protected IEnumerable<Assembly> AndroidViewAssemblies { get; }

        public override void RegisterAttributeTypes()
        {
        }

        public override MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
        {
            throw new InvalidOperationException($"{viewType.Name} carries no presentation attribute, and no native Android views are presented.");
        }
    }
}
