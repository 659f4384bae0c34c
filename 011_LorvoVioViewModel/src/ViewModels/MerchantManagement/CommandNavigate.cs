using System;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement
{
    /// <summary>
    /// Opens the screen the given navigation opens, for the command's parameter where it takes
    /// one.
    /// </summary>
    public class CommandNavigate : CommandBaseAsynchronous
    {
        private readonly Func<object, Task> _navigate;

        public CommandNavigate(Func<Task> navigate) : this(parameter => navigate())
        {
        }

        public CommandNavigate(Func<object, Task> navigate) : base("")
        {
            _navigate = navigate;
        }

        public override Task ExecuteImplementationAsync(object parameter)
        {
            return _navigate(parameter);
        }
    }
}
