// Stand-in for Android.OS.Bundle: the saved state the host hands to an activity when it creates it.
namespace Android.OS
{
    public class Bundle
    {
    }
}
