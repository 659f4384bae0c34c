using System.Windows.Input;
using MvvmCross.Navigation;

namespace LorvoVio.Presentation.Interfaces
{
    /// <summary>
    /// The shared commands plus the one that opens the contact details for proxy payments.
    /// </summary>
    public interface IProxyPayUtilities : ICommonUtilities
    {
        ICommand CommandManageContactDetails(IMvxNavigationService navigationService);
    }
}
