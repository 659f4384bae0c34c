/*
 * Renders a DatePickerEntry as a read-only, transparent Android EditText that shows the element's
 * Date in its Format and opens a DatePickerDialog when the element gains focus. The dialog's Done
 * button writes the picked date back and asks the element to close the picker, while Clear raises
 * the element's clear request. The dialog's own date-set callback also writes the date and drops
 * focus. Each DateSelected on the element re-renders the text. Dispose unhooks both element events
 * and hides and releases any open dialog.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using xf = Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers
{
    // https://developer.xamarin.com/guides/android/user_interface/pickers/
    public class DatePickerEntryRenderer : ViewRenderer<DatePickerEntry, EditText>
    {
        private DatePickerEntry _datePickerEntry;
        private DatePickerDialog _datePickerDialog;

        public DatePickerEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePickerEntry> e)
        {
            base.OnElementChanged(e);
            SetNativeControl(new EditText(Context));

            if (Control == null || e.NewElement == null)
                return;

            // Without a key listener typing does nothing, so the date can only change through the
            // dialog.
            Control.KeyListener = null; // Readonly
            Control.SetBackgroundColor(global::Android.Graphics.Color.Argb(0, 0, 0, 0));
            _datePickerEntry = this.Element;

            // Focused opens the picker; both handlers are removed again in Dispose.
            _datePickerEntry.Focused += OnDatePicketEntryFocused;
            _datePickerEntry.DateSelected += OnDateSelected;

            DisplayDate();
        }

        protected override void Dispose(bool disposing)
        {
            if (_datePickerEntry != null)
            {
                _datePickerEntry.Focused -= OnDatePicketEntryFocused;
                _datePickerEntry.DateSelected -= OnDateSelected;
            }

            if (_datePickerDialog != null)
            {
                _datePickerDialog.Hide();
                _datePickerDialog.Dispose();
                _datePickerDialog = null;
            }

            base.Dispose(disposing);
        }

        private void OnDatePicketEntryFocused(object sender, FocusEventArgs e)
        {
            ShowDatePicker();
        }

        private void OnDateSelected(object sender, DateChangedEventArgs e)
        {
            DisplayDate();
        }

        private void DisplayDate()
        {
            // Format is a .NET date format string handed directly to DateTime.ToString.
            Control.Text = _datePickerEntry.Date.ToString(_datePickerEntry.Format);
        }

        private void ShowDatePicker()
        {
            var currentDateTime = _datePickerEntry.Date;
            // The month is passed 1-based here and converted when the dialog is built.
            CreateDatePickerDialog(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day);
            _datePickerDialog.Show();
        }

        private void CreateDatePickerDialog(int year, int month, int day)
        {
            DatePickerEntry view = Element;
            InitializeDatePickerDialog(year, month, day, view);
            InitializeButton();
            InitializeButton2();
        }

        private void InitializeButton2()
        {
            _datePickerDialog.SetButton2("Clear", (sender, e) =>
            {
                _datePickerEntry.RaiseClearDate();
            });
        }

        private void InitializeButton()
        {
            _datePickerDialog.SetButton("Done", (sender, e) =>
            {
                _datePickerEntry.Date = _datePickerDialog.DatePicker.DateTime;

                _datePickerEntry.CloseDatePicker();
            });
        }

        private void InitializeDatePickerDialog(int year, int month, int day, DatePickerEntry view)
        {
            // Android's dialog takes a zero-based month, hence month - 1: 15 March arrives as
            // month 3 and is passed as 2.
            _datePickerDialog = new DatePickerDialog(Context, (o, e) =>
            {
                view.Date = e.Date;
                // Setting IsFocused back to false from the renderer means a later focus raises
                // Focused again and reopens the picker.
                view.SetValueFromRenderer(xf.VisualElement.IsFocusedProperty, false);
                Control.ClearFocus();
                _datePickerDialog = null;
            }, year, month - 1, day);
        }
    }
}
