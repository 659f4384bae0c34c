// Stand-in for Android.Widget: the native controls the renderers put on screen. Nothing draws; a
// control keeps the values set on it.
using System;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        /// <summary>Null makes the field read-only to typing.</summary>
        public IKeyListener KeyListener { get; set; }

        public bool AllCaps { get; private set; }

        public void SetAllCaps(bool allCaps)
        {
            AllCaps = allCaps;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context)
        {
        }
    }

    public class DatePicker : ViewGroup
    {
        public DatePicker(Context context) : base(context)
        {
        }

        public int Year { get; private set; }

        /// <summary>0 for January, as on Android.</summary>
        public int Month { get; private set; }

        public int DayOfMonth { get; private set; }

        /// <summary>
        /// Before UpdateDate runs, Year, Month and DayOfMonth are all 0 in this stub, so reading
        /// this throws ArgumentOutOfRangeException; an Android DatePicker starts at the current
        /// date.
        /// </summary>
        public DateTime DateTime => new DateTime(Year, Month + 1, DayOfMonth);

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }
}
