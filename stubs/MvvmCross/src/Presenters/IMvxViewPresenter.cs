// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>Shows and closes views for the navigation service.</summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);

        Task<bool> Close(IMvxViewModel viewModel);

        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }

    /// <summary>A presenter that picks the action by the presentation attribute on the view.</summary>
    public interface IMvxAttributeViewPresenter : IMvxViewPresenter
    {
        IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary { get; }

        void RegisterAttributeTypes();

        MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType);
    }
}
