/*
 * Loads a DeviceCustomisation object from an embedded resource at the given path inside the
 * supplied assembly.
 */
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.ViewModel.Customisation;
using System.Reflection;

namespace LorvoVio.View
{
    public static class DeviceCustomizationConfiguration
    {
        public static DeviceCustomisation Get(Assembly assembly, string filePath)
        {
            return AssemblyResources.GetObjectFromResourcePath<DeviceCustomisation>(assembly, filePath);
        }
    }
}
