// Stand-in for MvvmCross, written from the project's callers.
namespace MvvmCross.IoC
{
    public static class MvxIoCContainerExtensions
    {
        /// <summary>
        /// Registers <typeparamref name="TType"/> under <typeparamref name="TInterface"/>; it is
        /// built once, on first resolve, by constructor injection.
        /// </summary>
        public static void LazyConstructAndRegisterSingleton<TInterface, TType>(this IMvxIoCProvider ioc)
            where TInterface : class
            where TType : class, TInterface
        {
            ioc.RegisterSingleton(typeof(TInterface), () => ioc.IoCConstruct(typeof(TType)));
        }
    }
}
