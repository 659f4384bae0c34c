// Stand-in for MvvmCross.Forms, written from the project's callers.
using MvvmCross.Presenters;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    /// <summary>
    /// The platform's presenter: it owns the attribute actions, and the Forms page presenter
    /// registers its own among them.
    /// </summary>
    public interface IMvxFormsViewPresenter : IMvxAttributeViewPresenter
    {
        Application FormsApplication { get; set; }

        IMvxFormsPagePresenter FormsPagePresenter { get; set; }
    }

    /// <summary>Shows view models as Forms pages.</summary>
    public interface IMvxFormsPagePresenter : IMvxAttributeViewPresenter
    {
    }
}
