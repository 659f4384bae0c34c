// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.IoC
{
    /// <summary>
    /// The container behind <see cref="Mvx.IoCProvider"/>. Every registration is a singleton:
    /// an instance, or a factory run once on first resolve.
    /// </summary>
    public class MvxIoCContainer : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Singleton> _singletons = new Dictionary<Type, Singleton>();

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_singletons)
            {
                return _singletons.ContainsKey(type);
            }
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Singleton singleton;
            lock (_singletons)
            {
                if (!_singletons.TryGetValue(type, out singleton))
                {
                    // An unregistered type throws InvalidOperationException in this stub, whereas
                    // MvvmCross throws its own MvxIoCResolveException.
                    throw new InvalidOperationException($"No service is registered under {type.FullName}.");
                }
            }
            // Built outside the lock, so a factory may resolve its own dependencies.
            return singleton.Value;
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            Register(typeof(TInterface), new Singleton(() => theObject));
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            RegisterSingleton(typeof(TInterface), theConstructor);
        }

        public void RegisterSingleton(Type type, Func<object> theConstructor)
        {
            Register(type, new Singleton(theConstructor));
        }

        public object IoCConstruct(Type type)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = constructor.GetParameters();
                if (parameters.All(p => CanResolve(p.ParameterType) || p.HasDefaultValue))
                {
                    var arguments = parameters
                        .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                        .ToArray();
                    return constructor.Invoke(arguments);
                }
            }
            // A failed construction throws InvalidOperationException in this stub, whereas
            // MvvmCross throws MvxIoCResolveException.
            throw new InvalidOperationException(
                $"{type.FullName} has no public constructor whose parameters are all registered.");
        }

        private void Register(Type type, Singleton singleton)
        {
            lock (_singletons)
            {
                _singletons[type] = singleton;
            }
        }

        /// <summary>One registration: its factory runs once, under a lock; a factory that throws runs again next time.</summary>
        private class Singleton
        {
            private Func<object> _constructor;
            private object _value;

            public Singleton(Func<object> constructor)
            {
                _constructor = constructor;
            }

            public object Value
            {
                get
                {
                    lock (this)
                    {
                        if (_constructor != null)
                        {
                            _value = _constructor();
                            _constructor = null;
                        }
                        return _value;
                    }
                }
            }
        }
    }
}
