using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Forms.Views;

namespace Obsato.Xamarin.Forms.View.MVVMCross
{
    /// <summary>
    /// The setup's part for the shared popup views.
    /// </summary>
    public static class ExtendedForPopupSharedSetup
    {
        /// <summary>
        /// Adds each view of the assemblies that carries a popup or bottom-sheet presentation
        /// attribute under the view model it names as MvxContentView&lt;TViewModel&gt;.
        /// </summary>
        public static void InitialiseViewLookup(IDictionary<Type, Type> viewModelViewLookup, IEnumerable<Assembly> viewAssemblies)
        {
            var viewTypes = viewAssemblies.Distinct().SelectMany(assembly => assembly.GetTypes())
                .Where(type => !type.IsAbstract &&
                               (type.IsDefined(typeof(MVVMCrossBottomSheetPresentationAttribute), true) ||
                                type.IsDefined(typeof(MVVMCrossPopupSheetPresentationAttribute), true)));
            foreach (var viewType in viewTypes)
            {
                for (var type = viewType; type != null; type = type.BaseType)
                {
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MvxContentView<>))
                    {
                        viewModelViewLookup[type.GetGenericArguments()[0]] = viewType;
                        break;
                    }
                }
            }
        }
    }
}
