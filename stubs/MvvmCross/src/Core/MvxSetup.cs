// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    /// <summary>
    /// Fills <see cref="Mvx.IoCProvider"/> for the app: logging, the navigation service, the
    /// app's own registrations, the view lookup and the presenter. The platform setup supplies
    /// the app and the presenter; the host then starts <see cref="IMvxAppStart"/>.
    /// </summary>
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            var ioc = Mvx.IoCProvider;
            InitializeFirstChance(ioc);
            ioc.RegisterSingleton<ILoggerFactory>(CreateLogFactory());
            ioc.RegisterSingleton<ILoggerProvider>(CreateLogProvider());
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(ioc));

            // The app registers its services before the presenter (and so the Forms app) is built.
            var application = CreateApp();
            ioc.RegisterSingleton<IMvxApplication>(application);
            application.Initialize();

            InitializeViewLookup(new Dictionary<Type, Type>(), ioc);
            ioc.RegisterSingleton<IMvxViewPresenter>(CreateViewPresenter());
        }

        /// <summary>Registers what must be there before the app is created (the platform's services).</summary>
        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
        }

        protected abstract ILoggerFactory CreateLogFactory();

        protected abstract ILoggerProvider CreateLogProvider();

        /// <summary>The app's <see cref="IMvxApplication"/>.</summary>
        protected abstract IMvxApplication CreateApp();

        /// <summary>The presenter that the navigation service shows views through.</summary>
        protected abstract IMvxViewPresenter CreateViewPresenter();

        /// <summary>
        /// Builds the views container from the view assemblies plus the entries of
        /// <paramref name="viewModelViewLookup"/>, which win, and registers it.
        /// </summary>
        protected virtual IMvxViewsContainer InitializeViewLookup(IDictionary<Type, Type> viewModelViewLookup, IMvxIoCProvider iocProvider)
        {
            var container = new MvxViewsContainer(GetViewAssemblies());
            foreach (var entry in viewModelViewLookup)
            {
                container.Add(entry.Key, entry.Value);
            }
            iocProvider.RegisterSingleton<IMvxViewsContainer>(container);
            return container;
        }

        /// <summary>The assemblies searched for views: the setup's own by default.</summary>
        public virtual IEnumerable<Assembly> GetViewAssemblies()
        {
            return new[] { GetType().Assembly };
        }
    }
}
