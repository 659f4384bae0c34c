using System.Collections.Generic;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// The column widths and row heights of the last measure pass, read by the layout pass.
    /// </summary>
    internal sealed class LayoutMeasurements
    {
        private readonly Dictionary<RowItemColumn, double> _columnWidths = new Dictionary<RowItemColumn, double>();
        private readonly Dictionary<RowItem, double> _rowHeights = new Dictionary<RowItem, double>();

        /// <summary>
        /// Zero for a column not measured yet.
        /// </summary>
        internal double GetColumnWidth(RowItemColumn column)
        {
            return _columnWidths.TryGetValue(column, out var width) ? width : 0;
        }

        internal void SetColumnWidth(RowItemColumn column, double width)
        {
            _columnWidths[column] = width;
        }

        internal double GetRowHeight(RowItem row)
        {
            return _rowHeights.TryGetValue(row, out var height) ? height : 0;
        }

        internal void SetRowHeight(RowItem row, double height)
        {
            _rowHeights[row] = height;
        }

        internal void Clear()
        {
            _columnWidths.Clear();
            _rowHeights.Clear();
        }
    }
}
