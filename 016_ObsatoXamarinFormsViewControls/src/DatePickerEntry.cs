/*
 * A DatePicker that code can close through Unfocus. RaiseClearDate also raises ClearDate after
 * dropping focus.
 */
using System;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public class DatePickerEntry : DatePicker
    {
        public void RaiseClearDate()
        {
            Unfocus();
            ClearDate?.Invoke(this, EventArgs.Empty);
        }

        public void CloseDatePicker()
        {
            Unfocus();
        }

        public event EventHandler ClearDate;
    }
}
