// Stand-in for MvvmCross, written from the project's callers.
using System;

namespace MvvmCross.ViewModels
{
    /// <summary>What the presenter is asked to show.</summary>
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; set; }
    }

    /// <summary>A request carrying the view model already built and prepared by navigation.</summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }

    /// <summary>Extra presentation values; the project never passes any.</summary>
    public interface IMvxBundle
    {
    }
}
