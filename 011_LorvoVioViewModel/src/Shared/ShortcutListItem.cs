/*
 * Holds one shortcut entry: its title, command, MenuItem parameter, icon resource name and index.
 * Only CommandParameter can be reassigned after construction, so the menu item handed to Command
 * can change while the rest stays fixed.
 */
using LorvoVio.Model.Menu;
using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared
{
    public class ShortcutListItem
    {
        public string Title { get; }
        public ICommand Command { get; }
        public MenuItem CommandParameter { get; set; }
        public string IconResourceName { get; }
        public int Index { get; }

        public ShortcutListItem(string title, ICommand command, MenuItem commandParameter, string iconResourceName, int index)
        {
            Title = title;
            Command = command;
            CommandParameter = commandParameter;
            IconResourceName = iconResourceName;
            Index = index;
        }
    }
}
