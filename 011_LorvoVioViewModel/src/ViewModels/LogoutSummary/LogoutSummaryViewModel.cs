using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.LogoutSummary
{
    /// <summary>
    /// Logging out: the session is ended as the screen opens, which then shows the bank's summary
    /// of it (login and logout times, how long it lasted and what was done in it). Closing it
    /// returns to the pre-login shell.
    /// </summary>
    [MenuNavigation("LOGOUT")]
    public class LogoutSummaryViewModel : MvxViewModel
    {
        private const string TimeFormat = "dd/MM/yyyy HH:mm:ss";

        private string _loginTime;
        private string _logoutTime;
        private string _duration;
        private List<SessionActivity> _sessionActivityList;

        public string LoginTime
        {
            get => _loginTime;
            private set => SetProperty(ref _loginTime, value);
        }

        public string LogoutTime
        {
            get => _logoutTime;
            private set => SetProperty(ref _logoutTime, value);
        }

        /// <summary>
        /// Hours, minutes and seconds, e.g. 00:04:35.
        /// </summary>
        public string Duration
        {
            get => _duration;
            private set => SetProperty(ref _duration, value);
        }

        public List<SessionActivity> SessionActivityList
        {
            get => _sessionActivityList;
            private set => SetProperty(ref _sessionActivityList, value);
        }

        public ICommand CloseCommand { get; }

        public LogoutSummaryViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationLogout(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// A null summary (the bank reported no success) leaves the screen empty.
        /// </summary>
        internal void Show(Model.LogoutSummary summary)
        {
            if (summary == null)
            {
                return;
            }

            LoginTime = summary.LoginTime?.ToString(TimeFormat);
            LogoutTime = summary.LogoutTime?.ToString(TimeFormat);
            Duration = $"{(int)summary.Duration.TotalHours:00}:{summary.Duration.Minutes:00}:{summary.Duration.Seconds:00}";
            SessionActivityList = summary.SessionActivityList;
        }
    }
}
