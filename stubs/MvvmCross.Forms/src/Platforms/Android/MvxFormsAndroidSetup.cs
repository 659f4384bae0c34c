// Stand-in for MvvmCross.Forms' Android setup (MvvmCross.Forms, monoandroid build), written from
// the project's callers: creates the app, the Forms application and the presenter that shows
// view models as Forms pages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Forms.Platforms.Android.Presenters;
using MvvmCross.Forms.Presenters;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Platforms.Android.Core
{
    public abstract class MvxFormsAndroidSetup : MvxAndroidSetup
    {
        private Application _formsApplication;

        /// <summary>
        /// The Forms application, created on first use (after Forms is initialised) and made
        /// current.
        /// </summary>
        public virtual Application FormsApplication
        {
            get
            {
                if (!Xamarin.Forms.Forms.IsInitialized)
                {
                    Xamarin.Forms.Forms.Init(SetupContext, null);
                }
                _formsApplication ??= CreateFormsApplication();
                if (Application.Current != _formsApplication)
                {
                    Application.Current = _formsApplication;
                }
                return _formsApplication;
            }
        }

        protected abstract Application CreateFormsApplication();

        /// <summary>The presenter of Forms pages, whose actions the platform presenter shows through.</summary>
        protected virtual IMvxFormsPagePresenter CreateFormsPagePresenter(IMvxFormsViewPresenter viewPresenter)
        {
            return new MvxFormsPagePresenter(viewPresenter);
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var presenter = new MvxFormsAndroidViewPresenter(GetViewAssemblies(), FormsApplication);
            Mvx.IoCProvider.RegisterSingleton<IMvxFormsViewPresenter>(presenter);
            presenter.FormsPagePresenter = CreateFormsPagePresenter(presenter);
            return presenter;
        }
    }

    public abstract class MvxFormsAndroidSetup<TApplication, TFormsApplication> : MvxFormsAndroidSetup
        where TApplication : class, IMvxApplication, new()
        where TFormsApplication : Application, new()
    {
        protected override IMvxApplication CreateApp() => new TApplication();

        protected override Application CreateFormsApplication() => new TFormsApplication();

        /// <summary>The setup's assembly and the Forms application's, which holds the pages.</summary>
        public override IEnumerable<Assembly> GetViewAssemblies()
        {
            return base.GetViewAssemblies().Append(typeof(TFormsApplication).Assembly).Distinct();
        }
    }
}
