// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Views
{
    /// <summary>Which view shows which view model.</summary>
    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);

        Type GetViewType(Type viewModelType);
    }

    /// <summary>
    /// Knows the views of the given assemblies. A view model's view is, in this order: the one
    /// added for it, the one that names it as its type argument (IMvxView&lt;T&gt;), or the one
    /// named after it (XViewModel: XPage, XView or X).
    /// </summary>
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _added = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, Type> _declared = new Dictionary<Type, Type>();
        private readonly List<Type> _views = new List<Type>();

        public MvxViewsContainer(IEnumerable<Assembly> viewAssemblies)
        {
            foreach (var assembly in viewAssemblies.Distinct())
            {
                foreach (var type in LoadableTypes(assembly))
                {
                    if (type.IsAbstract || type.ContainsGenericParameters || !typeof(IMvxView).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    _views.Add(type);
                    var declared = type.GetInterfaces()
                        .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>));
                    if (declared != null)
                    {
                        _declared[declared.GetGenericArguments()[0]] = type;
                    }
                }
            }
        }

        public void Add(Type viewModelType, Type viewType)
        {
            _added[viewModelType] = viewType;
        }

        public Type GetViewType(Type viewModelType)
        {
            if (_added.TryGetValue(viewModelType, out var viewType) || _declared.TryGetValue(viewModelType, out viewType))
            {
                return viewType;
            }
            var name = viewModelType.Name.EndsWith("ViewModel") ? viewModelType.Name.Substring(0, viewModelType.Name.Length - 9) : viewModelType.Name;
            return _views.FirstOrDefault(v => v.Name == name + "Page" || v.Name == name + "View" || v.Name == name)
                   ?? throw new KeyNotFoundException($"No view is found for {viewModelType.FullName}.");
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
