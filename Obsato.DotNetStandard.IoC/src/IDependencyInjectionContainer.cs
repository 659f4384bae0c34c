using System;

namespace Obsato.DotNetStandard.IoC
{
    /// <summary>
    /// The container that the gateway client and the model register their services in and resolve
    /// them from. Types are built by constructor injection of what is registered.
    /// </summary>
    public interface IDependencyInjectionContainer
    {
        /// <summary>Whether a service is registered under <typeparamref name="T"/>.</summary>
        bool CanResolve<T>() where T : class;

        /// <summary>The service registered under <typeparamref name="T"/>.</summary>
        T Resolve<T>() where T : class;

        /// <summary>Registers the given instance under <typeparamref name="TInterface"/>.</summary>
        void RegisterSingleton<TInterface>(TInterface service) where TInterface : class;

        /// <summary>Registers a singleton that the constructor builds on first resolve.</summary>
        void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;

        /// <summary>Registers <typeparamref name="TType"/>, built once on first resolve, under <typeparamref name="TInterface"/>.</summary>
        void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface;
    }
}
