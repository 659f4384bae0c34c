using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedMonthDaySelector
{
    /// <summary>
    /// A month's days, 1 to 31, to pick the day of the month something is paid; it opens on the
    /// day given and closes with the day chosen ("1" to "31"), or with null when cancelled. Days
    /// past the 28th come with a note, as not every month has them.
    /// </summary>
    public class SharedMonthDaySelectorViewModel : MvxViewModel<string, string>
    {
        private const int LastDayInEveryMonth = 28;
        private MonthDayItem _selectedDay;
        private bool _monthEndSelected;

        public List<MonthDayItem> MonthDays { get; }

        public bool MonthEndSelected
        {
            get => _monthEndSelected;
            private set => SetProperty(ref _monthEndSelected, value);
        }

        public ICommand CloseCommand { get; }
        public ICommand OkayCommand { get; }

        public SharedMonthDaySelectorViewModel(IMvxNavigationService navigationService)
        {
            var selectDayCommand = new CommandSelectMonthDay(this);
            MonthDays = Enumerable.Range(1, 31).Select(day => new MonthDayItem(day.ToString(), selectDayCommand)).ToList();
            CloseCommand = new CommandCloseMonthDay(this, navigationService, false);
            OkayCommand = new CommandCloseMonthDay(this, navigationService, true);
        }

        public override void Prepare(string parameter)
        {
            SelectDay(MonthDays.FirstOrDefault(day => day.MonthDayTitle == parameter));
        }

        internal string SelectedDay => _selectedDay?.MonthDayTitle;

        internal void SelectDay(MonthDayItem day)
        {
            if (_selectedDay != null)
            {
                _selectedDay.Selected = false;
            }

            _selectedDay = day;
            if (day != null)
            {
                day.Selected = true;
            }

            MonthEndSelected = day != null && int.Parse(day.MonthDayTitle) > LastDayInEveryMonth;
        }
    }

    /// <summary>
    /// One day of the month selector; its command selects it.
    /// </summary>
    public class MonthDayItem : MvxNotifyPropertyChanged
    {
        private bool _selected;

        public string MonthDayTitle { get; }
        public ICommand Command { get; }
        public MonthDayItem CommandParameter => this;

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public MonthDayItem(string monthDayTitle, ICommand command)
        {
            MonthDayTitle = monthDayTitle;
            Command = command;
        }
    }

    public class CommandSelectMonthDay : CommandBaseSynchronous
    {
        private readonly SharedMonthDaySelectorViewModel _viewModel;

        public CommandSelectMonthDay(SharedMonthDaySelectorViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter) => _viewModel.SelectDay(parameter as MonthDayItem);
    }

    /// <summary>
    /// Okay closes the selector with the day chosen (null when none is); cancel with null.
    /// </summary>
    public class CommandCloseMonthDay : CommandBaseAsynchronous
    {
        private readonly SharedMonthDaySelectorViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly bool _keepSelection;

        public CommandCloseMonthDay(SharedMonthDaySelectorViewModel viewModel, IMvxNavigationService navigationService, bool keepSelection) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _keepSelection = keepSelection;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.Close(_viewModel, _keepSelection ? _viewModel.SelectedDay : null);
        }
    }
}
