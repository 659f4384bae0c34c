// Stand-in for Android.OS.IBinder and Binder: a token the system hands out, e.g. for a window.
namespace Android.OS
{
    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
