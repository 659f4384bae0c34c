// Stand-in for MvvmCross, written from the project's callers.
using System;

namespace MvvmCross.Presenters.Hints
{
    /// <summary>A change to what is shown that is not a navigation to a view model.</summary>
    public abstract class MvxPresentationHint
    {
    }

    /// <summary>Pops the shown pages back to the page of <see cref="ViewModelToPopTo"/>.</summary>
    public class MvxPopPresentationHint : MvxPresentationHint
    {
        public MvxPopPresentationHint(Type viewModelToPopTo, bool animated = false)
        {
            ViewModelToPopTo = viewModelToPopTo;
            Animated = animated;
        }

        public Type ViewModelToPopTo { get; }

        public bool Animated { get; }
    }
}
