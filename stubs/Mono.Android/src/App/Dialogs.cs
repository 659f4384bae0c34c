// Stand-in for Android.App's dialogs: windows shown over the activity until dismissed. The host
// (the device stand-in) shows every dialog that is showing on top of the screen and clicks its
// buttons and items.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        private static readonly List<Dialog> ShowingDialogs = new List<Dialog>();

        public Dialog(Context context)
        {
            Context = context;
        }

        /// <summary>Raised when the user cancels the dialog, e.g. with back.</summary>
        public event EventHandler CancelEvent;

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        /// <summary>The dialogs on screen, the last one on top.</summary>
        internal static IReadOnlyList<Dialog> Showing
        {
            get
            {
                lock (ShowingDialogs)
                {
                    return ShowingDialogs.ToArray();
                }
            }
        }

        internal string Title { get; private set; }

        public void SetTitle(string title)
        {
            Title = title;
        }

        public virtual void Show()
        {
            lock (ShowingDialogs)
            {
                ShowingDialogs.Remove(this);
                ShowingDialogs.Add(this);
            }
            IsShowing = true;
        }

        /// <summary>Takes the dialog off the screen; it can be shown again.</summary>
        public void Hide()
        {
            lock (ShowingDialogs)
            {
                ShowingDialogs.Remove(this);
            }
            IsShowing = false;
        }

        public void Dismiss()
        {
            Hide();
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        /// <summary>The "which" of the positive, negative and neutral buttons.</summary>
        internal const int ButtonPositive = -1;
        internal const int ButtonNegative = -2;

        private readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        private EventHandler<DialogClickEventArgs> _itemHandler;

        public AlertDialog(Context context) : base(context)
        {
        }

        internal string Message { get; private set; }

        /// <summary>Items to choose from, each a button of its own (an action sheet).</summary>
        internal IReadOnlyList<string> Items { get; private set; } = Array.Empty<string>();

        /// <summary>The buttons as Android lays them out: negative, then positive.</summary>
        internal IEnumerable<(int Which, string Text)> Buttons
        {
            get
            {
                foreach (var button in _buttons)
                {
                    yield return (button.Key, button.Value.Text);
                }
            }
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        /// <summary>Sets the positive button.</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            _buttons[ButtonPositive] = (text, handler);
        }

        /// <summary>Sets the negative button.</summary>
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
        {
            _buttons[ButtonNegative] = (text, handler);
        }

        /// <summary>
        /// Shows a list of items (Android's builder sets them); clicking one passes its index.
        /// </summary>
        public void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            Items = items;
            _itemHandler = handler;
        }

        /// <summary>A click on a button (its which) or an item (its index): the handler runs, the dialog closes.</summary>
        internal void Click(int which)
        {
            var handler = which < 0 ? _buttons[which].Handler : _itemHandler;
            Dismiss();
            handler?.Invoke(this, new DialogClickEventArgs(which));
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    /// <summary>A dialog with a date picker; its positive button sets the date picked.</summary>
    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetButton("OK", (sender, e) => callBack?.Invoke(this, new DateSetEventArgs(DatePicker.DateTime)));
        }

        public DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }
}
