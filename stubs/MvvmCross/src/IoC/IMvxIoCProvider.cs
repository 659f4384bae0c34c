// Stand-in for MvvmCross, written from the project's callers.
using System;

namespace MvvmCross.IoC
{
    /// <summary>
    /// Service registry: singletons given as instances or built lazily, and construction of
    /// types by injecting what is registered into their constructors.
    /// </summary>
    public interface IMvxIoCProvider
    {
        /// <summary>Whether a service is registered under <typeparamref name="T"/>.</summary>
        bool CanResolve<T>() where T : class;

        /// <summary>Whether a service is registered under <paramref name="type"/>.</summary>
        bool CanResolve(Type type);

        /// <summary>The service registered under <typeparamref name="T"/>.</summary>
        T Resolve<T>() where T : class;

        /// <summary>The service registered under <paramref name="type"/>.</summary>
        object Resolve(Type type);

        /// <summary>Registers the instance under <typeparamref name="TInterface"/>.</summary>
        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        /// <summary>Registers a singleton that <paramref name="theConstructor"/> builds on first resolve.</summary>
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        /// <summary>Registers a singleton under <paramref name="type"/>, built on first resolve.</summary>
        void RegisterSingleton(Type type, Func<object> theConstructor);

        /// <summary>
        /// Builds <paramref name="type"/> from the constructor with the most parameters that can
        /// all be resolved; nothing is registered.
        /// </summary>
        object IoCConstruct(Type type);
    }
}
