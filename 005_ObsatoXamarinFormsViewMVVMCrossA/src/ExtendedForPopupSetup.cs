/*
 * Android MvvmCross Forms setup base that swaps in a presenter able to show popups and bottom
 * sheets, adds shared popup mappings to the view-model-to-view lookup, and turns logging off. The
 * framework calls these overrides during startup. The presenter built here is also put in the IoC
 * container, so other code that resolves it gets the same instance.
 */
using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.Forms.Presenters;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Application = Xamarin.Forms.Application;

namespace Obsato.Xamarin.Forms.View.MVVMCross.Android
{
    /// <summary>
    /// Generic over the MvvmCross app type and the Xamarin.Forms application type, and both must
    /// have parameterless constructors.
    /// </summary>
    public abstract class
        ExtendedForPopupSetup<TApplication, TFormsApplication> : MvxFormsAndroidSetup<TApplication, 
            TFormsApplication>
        where TApplication : class, IMvxApplication, new() where TFormsApplication : Application, new()
    {
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            var mvxFormsAndroidViewPresenter = new ExtendedForPopupViewPresenter(GetViewAssemblies(), FormsApplication);
            // Registered before the page presenter is built, so any resolution of
            // IMvxFormsViewPresenter from here on, including during that step, returns this
            // instance.
            Mvx.IoCProvider.RegisterSingleton<IMvxFormsViewPresenter>(mvxFormsAndroidViewPresenter);
            mvxFormsAndroidViewPresenter.FormsPagePresenter =
                CreateFormsPagePresenter(mvxFormsAndroidViewPresenter);

            return mvxFormsAndroidViewPresenter;
        }

        protected override IMvxViewsContainer InitializeViewLookup(IDictionary<System.Type, System.Type> viewModelViewLookup,
                                                                   IMvxIoCProvider iocProvider)
        {
            // The shared helper writes its popup mappings into the same dictionary that the base
            // then fills and turns into the views container.
            ExtendedForPopupSharedSetup.InitialiseViewLookup(viewModelViewLookup, GetViewAssemblies());
            return base.InitializeViewLookup(viewModelViewLookup, iocProvider);
        }

        /// <summary>
        /// The null factory and provider discard every log message.
        /// </summary>
        protected override Microsoft.Extensions.Logging.ILoggerFactory CreateLogFactory()
        {
            return Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance;
        }

        protected override Microsoft.Extensions.Logging.ILoggerProvider CreateLogProvider()
        {
            return Microsoft.Extensions.Logging.Abstractions.NullLoggerProvider.Instance;
        }
    }
}
