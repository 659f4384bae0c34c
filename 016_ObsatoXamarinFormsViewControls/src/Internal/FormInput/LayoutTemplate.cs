using System.Collections.Generic;
using System.Linq;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// The rows of a form input, top to bottom, naming the views that sit in them. The views
    /// themselves are held by FormInputViewCollection under the same names.
    /// </summary>
    internal sealed class LayoutTemplate
    {
        private readonly List<RowItem> _rows = new List<RowItem>();

        internal IReadOnlyList<RowItem> Rows => _rows;

        internal void AddRow(RowItem row)
        {
            _rows.Add(row);
        }

        internal IEnumerable<string> ListViews(ListViewNamesCriteria criteria)
        {
            var rows = criteria == ListViewNamesCriteria.FullWidth ? _rows.OfType<RowItemFullWidth>() : _rows.AsEnumerable<RowItem>();
            return rows.SelectMany(row => row.ListViews());
        }

        internal IEnumerable<RowItemColumn> ListColumns(RowItemColumnWidthMode widthMode)
        {
            return _rows.OfType<RowItemColumnCollection>().SelectMany(row => row.Columns).Where(column => column.WidthMode == widthMode);
        }

        /// <summary>
        /// A name that no row holds sits in the middle.
        /// </summary>
        internal RowItemColumnVariableHorizontalAlignment AlignmentOf(string viewName)
        {
            foreach (var row in _rows)
            {
                if (row is RowItemFullWidth fullWidth && fullWidth.ViewName == viewName)
                {
                    return fullWidth.HorizontalAlignment;
                }

                if (row is RowItemColumnCollection columns)
                {
                    var column = columns.Columns.FirstOrDefault(c => c.ViewNames.Contains(viewName));
                    if (column != null)
                    {
                        return column.HorizontalAlignment;
                    }
                }
            }

            return RowItemColumnVariableHorizontalAlignment.Center;
        }

        internal void Clear()
        {
            _rows.Clear();
        }
    }
}
