// Stand-in for Rg.Plugins.Popup's PaddingSide: the sides of a popup that keep clear of the system bars.
using System;

namespace Rg.Plugins.Popup.Enums
{
    [Flags]
    public enum PaddingSide
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        All = Left | Top | Right | Bottom
    }
}
