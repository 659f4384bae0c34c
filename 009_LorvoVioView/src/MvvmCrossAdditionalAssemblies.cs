/*
 * Both methods return null, so callers receive no list of extra view-model or view assemblies.
 */
using System.Collections.Generic;
using System.Reflection;

namespace LorvoVio.View
{
    public static class MvvmCrossAdditionalAssemblies
    {
        public static List<Assembly> GetViewModelAssemblies()
        {
            return null;
        }

        public static List<Assembly> GetViewAssemblies()
        {
            return null;
        }
    }
}
