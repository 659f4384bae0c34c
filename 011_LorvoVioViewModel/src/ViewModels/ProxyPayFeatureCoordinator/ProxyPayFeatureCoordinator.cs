/*
 * Two static methods take the navigation service and are typed to return asynchronous operations
 * for proxy pay and proxy management. Each returns null as written, so callers get no operation.
 */
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.ProxyPayFeatureCoordinator
{
    internal static class ProxyPayFeatureCoordinator
    {
        public static OperationBaseAsynchronous ProxyPayCommand(IMvxNavigationService navigationService)
        {
            return null;
        }
        public static OperationBaseAsynchronous ManageProxyCommand(IMvxNavigationService navigationService)
        {
            return null;
        }
    }
}
