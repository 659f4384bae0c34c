// Stand-in for Android.Text and Android.Text.Method: what a text field accepts and how keys edit it.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 0x1,
        ClassNumber = 0x2,
        NumberFlagDecimal = 0x2000
    }
}

namespace Android.Text.Method
{
    /// <summary>Turns key presses into edits of a text field; a field without one cannot be typed in.</summary>
    public interface IKeyListener
    {
    }
}
