// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.Presenters.Attributes;

namespace MvvmCross.Forms.Presenters.Attributes
{
    /// <summary>What the Forms presentation attributes share.</summary>
    public abstract class MvxPagePresentationAttribute : MvxBasePresentationAttribute
    {
        /// <summary>Set as the page's title when given.</summary>
        public string Title { get; set; }

        /// <summary>Set as the page's icon when given.</summary>
        public string Icon { get; set; }

        /// <summary>The page replaces what it would otherwise be pushed on.</summary>
        public virtual bool NoHistory { get; set; }

        /// <summary>The page is shown inside a navigation page of its own.</summary>
        public virtual bool WrapInNavigationPage { get; set; } = true;
    }

    /// <summary>Pushed on the navigation page in view, or the main page when there is none.</summary>
    public class MvxContentPagePresentationAttribute : MvxPagePresentationAttribute
    {
    }

    /// <summary>Pushed on the modal stack.</summary>
    public class MvxModalPresentationAttribute : MvxPagePresentationAttribute
    {
    }

    public enum TabbedPosition
    {
        Root,
        Tab
    }

    /// <summary>The tabbed main page (Root) or one of its tabs (Tab).</summary>
    public class MvxTabbedPagePresentationAttribute : MvxPagePresentationAttribute
    {
        public MvxTabbedPagePresentationAttribute(TabbedPosition position = TabbedPosition.Tab)
        {
            Position = position;
        }

        public TabbedPosition Position { get; set; }
    }

    public enum MasterDetailPosition
    {
        Root,
        Master,
        Detail
    }

    /// <summary>The master-detail main page (Root), its master or its detail.</summary>
    public class MvxMasterDetailPagePresentationAttribute : MvxPagePresentationAttribute
    {
        public MvxMasterDetailPagePresentationAttribute(MasterDetailPosition position = MasterDetailPosition.Detail)
        {
            Position = position;
        }

        public MasterDetailPosition Position { get; set; }
    }
}
