/*
 * Base view model for each step of the user authorization flow. MvvmCross calls Prepare with the
 * flow parameter, which is stored and logged as a flow start. Each step exposes a title, a total
 * step count and a close command; subclasses supply CurrentStep and ContinueCommand.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.IoC;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization {
    public abstract class UserAuthorizationViewModel : MvxViewModel<ParameterUserAuthorization> {
        public abstract int CurrentStep { get; }
        public ParameterUserAuthorization ParameterUserAuthorization { get; set; }

        public string Title => ParameterUserAuthorization?.Title;

        /// <summary>
        /// Unlike Title, this dereferences the parameter directly, so it needs Prepare to have run
        /// first.
        /// </summary>
        public int TotalSteps => ParameterUserAuthorization.TotalSteps;

        public ICommand ContinueCommand { get; protected set; }

        public ICommand CloseFlowCommand { get; }

        protected UserAuthorizationViewModel(IMvxNavigationService navigationService) {
            CloseFlowCommand = new CommandCloseFlow(this, navigationService);
        }

        public override void Prepare(ParameterUserAuthorization parameter) {
            ParameterUserAuthorization = parameter;

            StateViewModel.Analytics.LogFlowStart(parameter.Flow);
        }
    }
}
