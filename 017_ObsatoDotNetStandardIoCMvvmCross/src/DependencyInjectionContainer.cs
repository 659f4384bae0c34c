/*
 * Maps the container interface onto MvvmCross's global Mvx.IoCProvider, forwarding every call
 * unchanged, so this class holds no state and shares all registrations with other code using that
 * provider.
 */
using System;
using Obsato.DotNetStandard.IoC;
using MvvmCross;
using MvvmCross.IoC;

namespace Obsato.DotNetStandard.IoC.MvvmCross
{
    /// <summary>
    /// Dependency injection container.
    /// </summary>
    /// <seealso cref="DotNetStandard.IoC.IDependencyInjectionContainer" />
    public class DependencyInjectionContainer : IDependencyInjectionContainer
    {
        /// <inheritdoc />
        public bool CanResolve<T>() where T : class
        {
            return Mvx.IoCProvider.CanResolve<T>();
        }

        /// <inheritdoc />
        public T Resolve<T>() where T : class
        {
            return Mvx.IoCProvider.Resolve<T>();
        }

        /// <inheritdoc />
        public void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
        {
            // TInterface is inferred from the argument's static type, so the service is registered
            // under the declared interface rather than its runtime class.
            Mvx.IoCProvider.RegisterSingleton(service);
        }

        /// <inheritdoc />
        public void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor)
            where TInterface : class
        {
            // The explicit type argument selects the factory overload, so the delegate is
            // registered as a constructor run on first resolve, not as the instance itself.
            Mvx.IoCProvider.RegisterSingleton<TInterface>(constructor);
        }

        /// <inheritdoc />
        public void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            // The provider builds TType itself on first resolve, filling its constructor
            // dependencies from this same container.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<TInterface, TType>();
        }
    }
}
