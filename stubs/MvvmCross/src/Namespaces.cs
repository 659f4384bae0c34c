// Stand-in for MvvmCross, written from the project's callers.
// These namespaces are named by the project only in using lines; each needs one type to exist.

namespace MvvmCross.Binding.Extensions
{
    /// <summary>Holds nothing the project calls.</summary>
    public static class MvxEnumerableExtensions
    {
    }
}

namespace MvvmCross.Commands
{
    /// <summary>Holds nothing the project calls.</summary>
    public interface IMvxCommand : System.Windows.Input.ICommand
    {
    }
}

namespace MvvmCross.Logging
{
    /// <summary>Holds nothing the project calls.</summary>
    public static class MvxLogHost
    {
    }
}
