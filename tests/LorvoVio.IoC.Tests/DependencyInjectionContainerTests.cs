/*
 * Checks the container that the gateway client and model use. A lazily registered singleton is
 * built on its first resolve, with its constructor argument taken from a registered instance, and
 * then reused. CanResolve separates registered types from unregistered ones.
 */
using Obsato.DotNetStandard.IoC;
using Obsato.DotNetStandard.IoC.MvvmCross;
using Xunit;

namespace LorvoVio.IoC.Tests
{
    /// <summary>The app's container (017) as the gateway client and the model use it.</summary>
    public class DependencyInjectionContainerTests
    {
        public class Environment { }

        public interface IService { Environment Environment { get; } }

        public class Service : IService
        {
            /// <summary>
            /// Static and never reset, so it counts builds across the whole run. Only the first
            /// test builds a Service, which is why it can expect zero and then one.
            /// </summary>
            public static int Built;
            public Service(Environment environment) { Environment = environment; Built++; }
            public Environment Environment { get; }
        }

        public interface INeverRegistered { }

        [Fact]
        public void ALazySingletonIsBuiltOnceOnFirstResolveFromWhatIsRegistered()
        {
            IDependencyInjectionContainer container = new DependencyInjectionContainer();
            var environment = new Environment();
            container.RegisterSingleton(environment);

            // Registration alone constructs nothing; the count stays at zero until the first
            // Resolve.
            container.LazyConstructAndRegisterSingleton<IService, Service>();
            Assert.Equal(0, Service.Built);

            var first = container.Resolve<IService>();
            Assert.Same(first, container.Resolve<IService>());
            Assert.Same(environment, first.Environment);
            Assert.Equal(1, Service.Built);
        }

        [Fact]
        public void CanResolveTellsRegisteredFromUnregistered()
        {
            IDependencyInjectionContainer container = new DependencyInjectionContainer();
            // Registering through a factory is enough for CanResolve to report true for
            // Environment.
            container.LazyConstructAndRegisterSingleton<Environment>(() => new Environment());

            Assert.True(container.CanResolve<Environment>());
            Assert.False(container.CanResolve<INeverRegistered>());
        }
    }
}
