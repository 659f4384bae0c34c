// Stand-in for MvvmCross, written from the project's callers.
using System;

namespace MvvmCross.Presenters.Attributes
{
    /// <summary>
    /// Put on a view to say how it is presented; the presenter looks up the action registered
    /// for the attribute's type and fills in the view and view model types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class MvxBasePresentationAttribute : Attribute
    {
        public Type ViewType { get; set; }

        public Type ViewModelType { get; set; }
    }
}
