// Stand-in for Android.Views: views, view groups and the activity's window. Nothing draws; a view
// keeps the values set on it and the size its layout gave it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public int Id { get; set; }

        /// <summary>The token of the window the view is attached to; null while it is in none.</summary>
        public IBinder WindowToken { get; internal set; }

        public Color BackgroundColor { get; private set; }

        public bool IsFocused { get; private set; }

        /// <summary>The width in pixels that the view's last layout gave it.</summary>
        public int Width { get; private set; }

        /// <summary>The height in pixels that the view's last layout gave it.</summary>
        public int Height { get; private set; }

        /// <summary>Places the view within its parent: left, top, right and bottom, in pixels.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            Width = r - l;
            Height = b - t;
        }

        /// <summary>Draws the view on the canvas; nothing draws here, so the canvas is left as it was.</summary>
        public virtual void Draw(Canvas canvas)
        {
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public void ClearFocus()
        {
            IsFocused = false;
        }

        /// <summary>This view or the descendant with the id; null when there is none.</summary>
        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public void AddView(View child)
        {
            _children.Add(child);
        }

        public View GetChildAt(int index) => _children[index];

        public override View FindViewById(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in _children)
            {
                var found = child.FindViewById(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>The activity's window: its flags and the root of its views.</summary>
    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            DecorView = new ViewGroup(context) { WindowToken = new Binder() };
        }

        public View DecorView { get; }

        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        /// <summary>Sets the flags within the mask to those in <paramref name="flags"/>.</summary>
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        }
    }

    public class WindowManagerLayoutParams : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; set; }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        None = 0,

        /// <summary>The window's content is kept out of screenshots and the recent-apps preview.</summary>
        Secure = 0x2000
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        public static InputMethodManager FromContext(Context context) => new InputMethodManager();

        /// <summary>
        /// Hides the soft keyboard shown for the window; false when none was shown. The device
        /// stand-in takes typing from its commands and shows no soft keyboard.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }
}
