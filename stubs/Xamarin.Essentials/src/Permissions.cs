// Part of the Xamarin.Essentials replacement: runtime permissions. The phone grants storage
// access when asked.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public abstract class BasePermission
        {
        }

        public class StorageWrite : BasePermission
        {
        }
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }
}
