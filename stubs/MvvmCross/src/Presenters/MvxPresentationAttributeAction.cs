// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>How views carrying one presentation attribute type are shown and closed.</summary>
    public class MvxPresentationAttributeAction
    {
        /// <summary>Shows the view type for the request.</summary>
        public Func<Type, MvxBasePresentationAttribute, MvxViewModelRequest, Task<bool>> ShowAction { get; set; }

        /// <summary>Removes the view of the view model.</summary>
        public Func<IMvxViewModel, MvxBasePresentationAttribute, Task<bool>> CloseAction { get; set; }
    }
}
