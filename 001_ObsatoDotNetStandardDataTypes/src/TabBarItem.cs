/*
 * A mutable description of one tab bar entry: a command and its parameter, plus icon, title, type
 * key, shortcut flag and theme. Every property starts as null or false.
 */
using System.Windows.Input;

namespace Obsato.DotNetStandard.DataTypes
{
    public class TabBarItem
    {
        public ICommand Command { get; set; } = null;
        public object CommandParameter { get; set; } = null;
        public string Icon { get; set; } = null;
        public string Title { get; set; } = null;
        public string TypeKey { get; set; } = null;
        public bool Shortcut { get; set; } = false;
        public string Theme { get; set; } = null;
    }
}
