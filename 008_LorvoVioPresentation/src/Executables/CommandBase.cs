/*
 * Provides an abstract, bindable base for commands that carry a Label and an IsEnabled flag.
 * CanExecute first asks the overridable IsEnabledOverride and falls back to IsEnabled only when
 * that returns null. Subclasses supply Execute and can fetch an exception handler or analytics
 * provider from the MvvmCross IoC container.
 */
using System;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.ViewModels;

namespace LorvoVio.Presentation.Executables
{
    public abstract class CommandBase : MvxNotifyPropertyChanged, ICommand
    {

        #region Property declarations

        private string _label;
        private bool _isEnabled;

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set {
                // SetProperty returns true only on an actual change, so CanExecuteChanged is
                // raised only then and bound controls re-query CanExecute.
                if(SetProperty(ref _isEnabled, value))
                    CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected IExceptionHandler ExceptionHandler { get { return Mvx.IoCProvider.Resolve<IExceptionHandler>(); } }

        #endregion

        protected CommandBase() : this("") { }

        protected CommandBase(string label = "")
        {
            _label = label;
            _isEnabled = true;
        }

        #region ICommand implementation

        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            // An override of false disables the command even while IsEnabled is true.
            return IsEnabledOverride(parameter) ?? IsEnabled;
        }

        public abstract void Execute(object parameter);

        #endregion

        public virtual bool MayContinueWithExecute()
        {
            return true;
        }

        #region Setup methods

        /// <summary>
        /// Used to override the <see cref="ICommand.CanExecute"/> directives
        /// </summary>
        /// <param name="parameter">Action invocation source</param>
        protected virtual bool? IsEnabledOverride(object parameter)
        {
            return null;
        }

        protected IHandleAnalytics GetAnalyticsProvider()
        {
            return Mvx.IoCProvider.Resolve<IHandleAnalytics>();
        }

        #endregion
    }
}
