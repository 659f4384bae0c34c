using LorvoVio.Model.PurposeAccount;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.Form
{
    /// <summary>
    /// A goal's image, named after the category it stands for.
    /// </summary>
    public class ListItemGoalImage : ListItem
    {
        public GoalCategoryType Category => (GoalCategoryType)Tag;

        public ListItemGoalImage(GoalCategoryType category) : base(Resources.ResourceManager.GetString("GoalCategory" + category), category)
        {
        }
    }
}
